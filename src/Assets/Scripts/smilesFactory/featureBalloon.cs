using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class featureBalloon: MonoBehaviour {
  public balloon balloonScript;
  public balloonsFeaturesTypes type;
  public balloon_feature @object;

  public virtual void setRandomType(){
    var type = (balloonsFeaturesTypes)Random.Range(0, System.Enum.GetValues(typeof(balloonsFeaturesTypes)).Length);
    setType(type);
  }
  public virtual featureBalloon setType(balloonsFeaturesTypes val){
    type = val;
    balloonScript = GetComponent<balloon>();
    if(type == balloonsFeaturesTypes.time_down) @object = new time_down();
    if(type == balloonsFeaturesTypes.all_current_color) @object = new all_current_color();
    if(type == balloonsFeaturesTypes.balloons_health) @object = new balloons_health();
    @object.setBalloonScript(balloonScript);
    @object.show();
    return this;
  }
  public virtual void activateFeature(){
    @object.activateFeature();
  }
}
