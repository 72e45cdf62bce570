/*
 * Base game mode with no-op defaults. Awake publishes the component as the static Instance, pool
 * ends at once, the best record is 0, and fillPatterns fills only balloonsPatterns; the shown
 * subclasses override what their mode needs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.UI;

[System.Serializable]
public class balloons_mode : MonoBehaviour{
  public static balloons_mode Instance;

  public virtual void Awake(){
    Instance = this;
  }
  public virtual void updateErrorsSpriteUI(){
  }

  public virtual IEnumerator pool(){
    yield break;
  }

  public virtual void fillPatterns(){
    balloonsPatterns.fillPatterns();
  }

  public virtual void sendEventToUnity(){
  }

  public virtual int getBestRecord(){
    return 0;
  }
  public virtual void updateBestRecord(int score){
  }
  public virtual void gameIsEnded(){
  }
}
