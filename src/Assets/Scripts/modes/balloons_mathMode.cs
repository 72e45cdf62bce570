/*
 * Runs the math game mode. Each pattern sets a target color and a prompt text, then spawns white
 * text balloons whose items are marked safe or unsafe against that prompt. Like the color mode,
 * pool is a self-restarting coroutine that reads and advances the shared state on
 * balloons.Instance. Unlike it, pool never holds back for a color change and always waits 0.3
 * seconds between passes. The mode keeps its own best record and analytics event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.UI;

[System.Serializable]
public class balloons_mathMode : balloons_mode{
  public Sprite spritesByErrors;
  public Image[] errorsSprite;

  /// <summary>
  /// Empty, so balloons_mode.Instance is not assigned here.
  /// </summary>
  public override void Awake(){
  }

  public override void updateErrorsSpriteUI(){
    // Shows one icon per error and hides the rest; with 2 errors and 3 icons, the first two are
    // shown and the third is hidden.
    for(int x=0; x < balloons.Instance.errors; x++){
      errorsSprite[x].gameObject.SetActive(true);
    }
    for(int x=balloons.Instance.errors; x < errorsSprite.Length; x++){
      errorsSprite[x].gameObject.SetActive(false);
    }
  }

  public override IEnumerator pool(){
    float waitingSeconds = 0.3f;
    if(!balloons.Instance.isPaused){
      // After the first pattern, both conditions must hold: lastPoolSince past 200/gameSpeed (10
      // at gameSpeed 20) and no current-color balloons left, so a new pattern never arrives while
      // those balloons are on screen.
      if(balloons.Instance.patternsCount == 0 || (balloons.Instance.lastPoolSince > 200/balloons.Instance.gameSpeed && balloons.Instance.getCurrentColorBalloonsInPlay() == 0)){
        balloonPattern pattern = mathPatterns.getPattern(balloons.Instance.patternsCount);
        if(pattern != null){
          // The pattern sets the target color and the prompt shown in textGameObject before its
          // balloons appear.
          balloons.Instance.setCurrentColor(pattern.getColor());
          balloons.Instance.textGameObject.text = pattern.getText();
          foreach(balloonPatternItem item in pattern.items){
            balloon balloon = null;
            if(!item.hasProbabilityToShow()){
              continue;
            }
            if(!item.getIsFeature()){
              balloon = balloons.Instance.getBalloon();
              // Normal balloons are drawn white and partly transparent and carry the item's text
              // instead of a color.
              balloon.setColorAsWhite();
              balloon.setAlpha(0.7f);

              // Items marked isCurrentColor are the safe answers and may not pass above; the rest
              // are unsafe and may.
              balloon.setText(item.getText()).setIsSafe(item.isCurrentColor).setCanPassAbove(!item.isCurrentColor);
            } else {
              balloonsPatterns.lastAppearedFeatureSince = 0;
              balloon = balloons.Instance.getFeatureBalloon();
              balloon.setIsFeature(true).setCanPassAbove(true);
            }
            balloon.setSpeed(balloons.Instance.gameSpeed * item.relativeSpeed);
            balloon.setDelay(item.getDelay());
            balloon.initialize();
            balloon.setPosition(item.getPosition(), item.getVerticalPosition());
            balloons.Instance.balloonsCount++;
          }
          // Advanced only when a pattern was found, so a missing pattern is requested again at the
          // same index.
          balloons.Instance.gameSpeed++;
          balloons.Instance.patternsCount++;
        }
        if(balloons.Instance.activeFeatures.length > 0){
          // Iterates a copy, so changes onNewPattern makes to activeFeatures do not affect this
          // loop.
          UnityScript.Lang.Array fs = balloons.Instance.activeFeatures.slice(0, balloons.Instance.activeFeatures.length);
          foreach(balloon_feature balloonFeatureOb in fs){
            balloonFeatureOb.onNewPattern();
          }
        }
        balloons.Instance.lastPoolSince = 0;
      }
    }
    yield return new WaitForSeconds(waitingSeconds);
    StartCoroutine(pool());
  }

  public override void fillPatterns(){
    balloonsPatterns.fillPatterns();
    // Fills the general balloon patterns first, then the math ones.
    mathPatterns.fillPatterns();
  }

  public override void sendEventToUnity(){
    Dictionary<string, object> data = new Dictionary<string,object>();
    data.Add("score", balloons.Instance.score);
    data.Add("errors", balloons.Instance.errors);
    data.Add("patternsCount", balloons.Instance.patternsCount);
    data.Add("finishGameSpeed", balloons.Instance.gameSpeed);
    data.Add("shown_features", balloons.Instance.shown_features);
    data.Add("taken_features", balloons.Instance.taken_features);
    data.Add("new_record", balloons.Instance.score > balloons.Instance.bestRecord);
    // Sends the same fields as the color mode, under the "math" event name.
    Analytics.CustomEvent("math", data);
  }

  public override int getBestRecord(){
    return playerPrefs.getMathGameBestRecord();
  }

  public override void updateBestRecord(int score){
    playerPrefs.updateMathGameBestRecord(score);
  }
  public override void gameIsEnded(){
    // Adds five points of play percent per score point; a score of 20 adds 100.
    balloons.Instance.playerPrefs.increasePlayPercent(balloons.Instance.score*5);
  }
}
