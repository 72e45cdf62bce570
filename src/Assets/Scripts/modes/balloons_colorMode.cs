/*
 * Runs the color game mode. A coroutine loop spawns balloon patterns from balloonsPatterns and
 * periodically switches the target color. The mode also sends an analytics event and stores the
 * best record for this game. All shared state (speed, counts, errors, current color, active
 * features) lives on balloons.Instance, which pool reads and advances each time it spawns a
 * pattern. The loop never stops on its own: each pass waits, then starts a new copy of itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.UI;

[System.Serializable]
public class balloons_colorMode : balloons_mode{

  public Sprite[] spritesByErrors;
  public Image errorsSprite;

  /// <summary>
  /// Left empty, so unlike the base Awake it does not assign balloons_mode.Instance.
  /// </summary>
  public override void Awake(){
  }

  public override void updateErrorsSpriteUI(){
    // The sprite is chosen by the error count, so 2 errors shows spritesByErrors[2]; once errors
    // reach the array length, the last assigned sprite stays.
    if(balloons.Instance.errors < spritesByErrors.Length){
      errorsSprite.sprite = spritesByErrors[balloons.Instance.errors];
    }
  }

  public override IEnumerator pool(){
    float waitingSeconds = 0.4f;
    if(!balloons.Instance.isPaused){
      // A pattern is due on the first pass, or once lastPoolSince passes 500/gameSpeed, or
      // earlier, past 150/gameSpeed, if no current-color balloons remain; at gameSpeed 10 those
      // limits are 50 and 15.
      if(balloons.Instance.patternsCount == 0 || balloons.Instance.lastPoolSince > 500/balloons.Instance.gameSpeed || (balloons.Instance.lastPoolSince > 150/balloons.Instance.gameSpeed && balloons.Instance.getCurrentColorBalloonsInPlay() == 0)){
        bool shouldChangeColor = false;
        List<string> hiddenColors = new List<string>();
        // The target color should change every changeColorInterval patterns, starting with pattern
        // 0; with an interval of 5 that is patterns 0, 5 and 10.
        if(balloons.Instance.patternsCount % balloons.Instance.changeColorInterval == 0){
          shouldChangeColor = true;
          hiddenColors = balloons.Instance.getHiddenColors();
        }
        int currentColorBallonsInPlay = 0;
        if(shouldChangeColor && hiddenColors.Count > 0){
          currentColorBallonsInPlay = balloons.Instance.getCurrentColorBalloonsInPlay();
          // The color changes only once no balloons of the old color are on screen.
          if(currentColorBallonsInPlay == 0){
            balloons.Instance.setRandomCurrentColor(hiddenColors);
          }
        }
        // On a color-change turn, a pattern spawns only if a hidden color existed and no
        // current-color balloons were in play; otherwise nothing spawns and the loop retries after
        // 0.25 seconds instead of 0.4.
        if((shouldChangeColor && hiddenColors.Count > 0 && currentColorBallonsInPlay == 0) || !shouldChangeColor) {
          balloonPattern pattern = balloonsPatterns.getPattern(balloons.Instance.patternsCount);
          if(pattern != null){
            foreach(balloonPatternItem item in pattern.items){
              balloon balloon = null;
              if(!item.hasProbabilityToShow()){
                continue;
              }
              if(!item.getIsFeature()){
                balloon = balloons.Instance.getBalloon();
                // Current-color balloons are the safe ones and may not pass above; every other
                // color is unsafe and may.
                if(item.isCurrentColor){
                 balloon.setColor(balloons.Instance.getCurrentColorName()).setIsSafe(true).setCanPassAbove(false);
                } else {
                 balloon.setColor(balloons.Instance.getRandomColorNameButCurrent()).setIsSafe(false).setCanPassAbove(true);
                }
              } else {
                // A feature item resets the feature timer and takes its balloon from the feature
                // pool instead.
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
            // Speed and pattern count rise only when a pattern was found, so the same pattern
            // index is requested again on the next turn.
            balloons.Instance.gameSpeed++;
            balloons.Instance.patternsCount++;
          }
          if(balloons.Instance.activeFeatures.length > 0){
            // Iterates a copy, so onNewPattern calls that change activeFeatures do not disturb the
            // loop.
            UnityScript.Lang.Array fs = balloons.Instance.activeFeatures.slice(0, balloons.Instance.activeFeatures.length);
            foreach(balloon_feature balloonFeatureOb in fs){
              balloonFeatureOb.onNewPattern();
            }
          }
          // Reset even when no pattern was found.
          balloons.Instance.lastPoolSince = 0;
        } else {
          waitingSeconds = 0.25f;
        }
      }
    }
    yield return new WaitForSeconds(waitingSeconds);
    StartCoroutine(pool());
  }

  public override void fillPatterns(){
    balloonsPatterns.fillPatterns();
  }

  public override void sendEventToUnity(){
    Dictionary<string, object> data = new Dictionary<string,object>();
    data.Add("score", balloons.Instance.score);
    data.Add("errors", balloons.Instance.errors);
    data.Add("patternsCount", balloons.Instance.patternsCount);
    data.Add("finishGameSpeed", balloons.Instance.gameSpeed);
    data.Add("shown_features", balloons.Instance.shown_features);
    data.Add("taken_features", balloons.Instance.taken_features);
    // Compares against bestRecord as currently stored, so it reports true only if that value has
    // not yet been raised to this score.
    data.Add("new_record", balloons.Instance.score > balloons.Instance.bestRecord);
    Analytics.CustomEvent("balloons", data);
  }

  public override int getBestRecord(){
    return playerPrefs.getBalloonsGameBestRecord();
  }

  public override void updateBestRecord(int score){
    playerPrefs.updateBalloonsGameBestRecord(score);
  }
  public override void gameIsEnded(){
    // Adds three points of play percent per score point; a score of 20 adds 60.
    balloons.Instance.playerPrefs.increasePlayPercent(balloons.Instance.score*3);
  }

}
