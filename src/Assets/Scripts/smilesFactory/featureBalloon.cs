/*
 * Gives a balloon a feature. setType builds the balloon_feature object for the chosen type, binds
 * it to the balloon component on the same GameObject and shows it. activateFeature then passes
 * activation on to that object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class featureBalloon: MonoBehaviour {
  public balloon balloonScript;
  public balloonsFeaturesTypes type;
  public balloon_feature feature;

  public virtual void setRandomType(){
    // Integer Random.Range excludes the maximum, so the index runs from 0 to the number of enum
    // values minus one before being cast to the enum.
    var type = (balloonsFeaturesTypes)Random.Range(0, System.Enum.GetValues(typeof(balloonsFeaturesTypes)).Length);
    setType(type);
  }
  public virtual featureBalloon setType(balloonsFeaturesTypes val){
    type = val;
    balloonScript = GetComponent<balloon>();
    if(type == balloonsFeaturesTypes.time_down) feature = new time_down();
    if(type == balloonsFeaturesTypes.all_current_color) feature = new all_current_color();
    if(type == balloonsFeaturesTypes.balloons_health) feature = new balloons_health();
    feature.setBalloonScript(balloonScript);
    feature.show();
    return this;
  }
  public virtual void activateFeature(){
    feature.activateFeature();
  }
}
