/*
 * Holds a static table of named balloon spawn patterns and picks one at random for the current
 * pattern count. fillPatterns builds each pattern with chained setters and stores it under its
 * string key in balloonsPatternsData. sortKeysOfHashtable then copies those keys into allKeys, and
 * both must run before getPattern, which draws from allKeys or from its overlap with a whitelist.
 * A pattern's min and max give the range of patternsCount at which it may be drawn, and
 * lastPattern stops the same key from being drawn twice in a row. All state is static, so every
 * caller shares one table and one history.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class balloonsPatterns : MonoBehaviour
{
    /// <summary>
    /// Candidate keys for getPattern; this is null until sortKeysOfHashtable builds it, and
    /// getPattern may remove entries from it (see the whitelist step there).
    /// </summary>
    [NonSerialized]
    public static List<string> allKeys;
    /// <summary>
    /// Key chosen by the previous getPattern call, set even when that call gave up; a draw equal to
    /// it is rejected so one pattern is not returned twice in a row.
    /// </summary>
    [NonSerialized]
    static string lastPattern;

    /// <summary>
    /// Maps each pattern key to its balloonPattern. Entries are assigned by key, so running
    /// fillPatterns again replaces them rather than adding duplicates.
    /// </summary>
    [NonSerialized]
    public static Hashtable balloonsPatternsData = new Hashtable();

    /// <summary>
    /// getPattern adds one to this on every call, whether or not a fitting pattern was found; it
    /// starts at 20 and no method of this class resets it.
    /// </summary>
    [NonSerialized]
    public static int lastAppearedFeatureSince = 20;

    /// <summary>
    /// Each entry is a chain: setMin and setMax set the patternsCount range checked in getPattern,
    /// and each addBalloon appends one balloonPatternItem with its lane, vertical position,
    /// relative speed, optional delay and, on some items, Feature and setProbability. getPattern
    /// reads only min and max; the item settings travel inside the returned balloonPattern.
    /// </summary>
    public static void fillPatterns() // fill main data 
    {
        // Drawn like any other key once allKeys is built, for patternsCount 7 to 12: three Lane2
        // items from top to bottom, each slightly faster (1, 1.04, 1.05) and later (no delay, 0.2,
        // 0.4) than the one above it.
        balloonsPatternsData["test"] = new balloonPattern()
            .setMin(7).setMax(12)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setVerticalPosition(balloonVerticalPosition.top).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setVerticalPosition(balloonVerticalPosition.middle).setRelativeSpeed(1.04f).setDelay(0.2f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setVerticalPosition(balloonVerticalPosition.bottom).setRelativeSpeed(1.05f).setDelay(0.4f));


        balloonsPatternsData["stright_simple"] = new balloonPattern()
            .setMin(4).setMax(10)
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.25f).setDelay(2).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.3f).setDelay(2).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1));


        // Only a lower bound is set, so getPattern offers this from patternsCount 50 upward with
        // no upper limit.
        balloonsPatternsData["stright_very_hard"] = new balloonPattern()
            .setMin(50)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(2.5f).Feature().setProbability(50).setDelay(5))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.5f).setVerticalPosition(balloonVerticalPosition.bottom).setDelay(3.2f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.25f).setDelay(2).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.3f).setDelay(2).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.25f).setDelay(2).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.3f).setDelay(2).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.5f).setVerticalPosition(balloonVerticalPosition.bottom).setDelay(3.2f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.5f).setVerticalPosition(balloonVerticalPosition.bottom).setDelay(3.2f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1));


        balloonsPatternsData["stright_middle"] = new balloonPattern()
            .setMin(10).setMax(25)
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.25f).setDelay(2).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.3f).setDelay(2).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.25f).setDelay(2).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.3f).setDelay(2).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1));


        // Bounds are inclusive, because getPattern rejects only counts strictly below min or
        // strictly above max; at exactly 25 both this and stright_middle qualify, and at 50 both
        // this and stright_very_hard qualify.
        balloonsPatternsData["stright_hard"] = new balloonPattern()
            .setMin(25).setMax(50)
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.25f).setDelay(2).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.3f).setDelay(2).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.25f).setDelay(2).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.3f).setDelay(2).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1))
        ;

        // The two_ entries set only a max. At patternsCount 6, two_2_4 (max 5) is over its limit,
        // while two_2_5 and two_1_4 (max 6) still qualify.
        balloonsPatternsData["two_2_4"] = new balloonPattern()
            .setMax(5)
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.5f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1));

        balloonsPatternsData["two_5_3"] = new balloonPattern()
            .setMax(7)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.1f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1));


        balloonsPatternsData["two_2_5"] = new balloonPattern()
            .setMax(6)
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.2f));

        balloonsPatternsData["two_1_4"] = new balloonPattern()
            .setMax(6)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.2f));


        balloonsPatternsData["three_1_3_5"] = new balloonPattern()
            .setMin(5).setMax(15)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(2).Feature().setProbability(50).setDelay(2))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.1f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.3f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1));

        balloonsPatternsData["three_1_2_5"] = new balloonPattern()
            .setMin(4).setMax(25)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1).setDelay(2.5f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.2f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.5f));

        balloonsPatternsData["three_3_4_5"] = new balloonPattern()
            .setMin(10).setMax(25)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.1f).setDelay(2.5f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.2f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.1f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1));

        balloonsPatternsData["three_2_3_4"] = new balloonPattern()
            .setMin(7).setMax(20)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.1f).setDelay(2.5f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.4f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.2f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(1));

        balloonsPatternsData["three_1_1_2"] = new balloonPattern()
            .setMin(10).setMax(22)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1).setDelay(1.5f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.15f).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.15f));


        balloonsPatternsData["four_1_2_4_5_f"] = new balloonPattern()
            .setMin(15)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.5f).setDelay(2))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(2).Feature().setProbability(65).setDelay(2))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(0.85f).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.3f).setVerticalPosition(balloonVerticalPosition.bottom))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.1f).setVerticalPosition(balloonVerticalPosition.middle));

        balloonsPatternsData["four_1_2_4_5"] = new balloonPattern()
            .setMin(19)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(2.5f).Feature().setProbability(40).setDelay(2))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.5f).setDelay(2))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.5f).setDelay(2))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(3).setDelay(3));


        balloonsPatternsData["five_3_4_3_4_2"] = new balloonPattern()
            .setMin(20)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(2).Feature().setProbability(40).setDelay(2))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1).setDelay(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.35f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.13f).setVerticalPosition(balloonVerticalPosition.bottom))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.2f).setVerticalPosition(balloonVerticalPosition.middle));

        balloonsPatternsData["five_1_2_3_4_5"] = new balloonPattern()
            .setMin(15).setMax(22)
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.2f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.3f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(2).Feature().setProbability(50).setDelay(2))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.2f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.middle));

        // The second item calls setProbability without Feature, unlike the probability items in
        // the other entries.
        balloonsPatternsData["five_3_3_3_4_2"] = new balloonPattern()
            .setMin(35)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1).setDelay(1))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(3).setDelay(1.5f).setProbability(50))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(2).Feature().setProbability(40).setDelay(2))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.1f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.35f).setVerticalPosition(balloonVerticalPosition.bottom))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane4).setRelativeSpeed(1.1f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.1f).setVerticalPosition(balloonVerticalPosition.middle));

        // Three Lane2 items run from top to bottom at speeds rising by 0.24 each (1, 1.24, 1.48),
        // followed by two fast items (4 and 3.5) with the longest delays (6 and 5.5). follow_2 and
        // follow_3 repeat the same stack in more lanes for higher counts.
        balloonsPatternsData["follow_1"] = new balloonPattern()
            .setMin(15).setMax(30)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.24f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane2).setRelativeSpeed(1.48f).setVerticalPosition(balloonVerticalPosition.bottom))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(4).setDelay(6))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(3.5f).setDelay(5.5f));


        balloonsPatternsData["follow_2"] = new balloonPattern()
            .setMin(25).setMax(50)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.24f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.48f).setVerticalPosition(balloonVerticalPosition.bottom))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top).setDelay(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.24f).setVerticalPosition(balloonVerticalPosition.middle).setDelay(1))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.48f).setVerticalPosition(balloonVerticalPosition.bottom).setDelay(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(4).setDelay(6))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(3.5f).setDelay(5.5f));


        balloonsPatternsData["follow_3"] = new balloonPattern()
            .setMin(45)
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.24f).setVerticalPosition(balloonVerticalPosition.middle))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane1).setRelativeSpeed(1.48f).setVerticalPosition(balloonVerticalPosition.bottom))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top).setDelay(1))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.24f).setVerticalPosition(balloonVerticalPosition.middle).setDelay(1))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane5).setRelativeSpeed(1.48f).setVerticalPosition(balloonVerticalPosition.bottom).setDelay(1))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1).setVerticalPosition(balloonVerticalPosition.top).setDelay(0.5f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.24f).setVerticalPosition(balloonVerticalPosition.middle).setDelay(0.5f))
            .addBalloon(new balloonPatternItem(false).setPosition(balloonPosition.Lane3).setRelativeSpeed(1.48f).setVerticalPosition(balloonVerticalPosition.bottom).setDelay(0.5f))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane2).setRelativeSpeed(4).setDelay(6))
            .addBalloon(new balloonPatternItem(true).setPosition(balloonPosition.Lane4).setRelativeSpeed(3.5f).setDelay(5.5f));
    }


    /// <summary>
    /// Rebuilds allKeys as a fresh list of every key in balloonsPatternsData, in the Hashtable's
    /// own enumeration order; nothing is sorted. Keys added to the table afterwards stay invisible
    /// to getPattern until this runs again. A key that is not a string is coerced to one before it
    /// is added.
    /// </summary>
    public static void sortKeysOfHashtable() // fill keys used in math patterns
    {
        allKeys = new List<string>();
        string item;
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(balloonsPatternsData.Keys);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is string)) current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(string));
            item = (string)current;
            allKeys.Add(item);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, item);
        }

    }
    /// <summary>
    /// An empty whitelist is the signal getPattern uses to draw from the whole of allKeys.
    /// </summary>
    public static balloonPattern getPattern(int patternsCount) => getPattern(patternsCount, new List<string>());

    /// <summary>
    /// Returns a new list holding the items of a that also occur in b, in a's order. Duplicates in
    /// a are kept, and the order and duplicates of b make no difference. Each item is checked with
    /// List.Contains, so the cost grows with the product of the two list sizes.
    /// </summary>
    public static List<string> listsIntersection(List<string> a, List<string> b)
    {
        List<string> c = new List<string>();
        string item;
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(a);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is string)) current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(string));
            item = (string)current;
            if (b.Contains(item))
            {
                c.Add(item);
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, item);
            }
        }

        return c;
    }


    /// <summary>
    /// Draws a random key and accepts it only if it differs from lastPattern and patternsCount lies
    /// within the pattern's min and max; a bound of 0 or less is ignored. Each rejected draw costs
    /// one trial. A key above its max is also removed from the candidates, while a key below its
    /// min stays and can be drawn again. For example, at patternsCount 8, drawing two_2_4 (max 5)
    /// removes it, stright_hard (min 25) is only skipped, and stright_simple (4 to 10) is returned.
    /// </summary>
    public static balloonPattern getPattern(int patternsCount, List<string> white)
    {
        bool patternFound = false;
        string key = null;
        balloonPattern pattern = null;
        int trials = 0;
        List<string> namesList = new List<string>();

        // A non-empty whitelist narrows the draw to a new list of keys found in both lists, and
        // whitelist names missing from allKeys are dropped. An empty whitelist makes namesList the
        // very same object as allKeys, so the RemoveAt below deletes keys from allKeys for all
        // later calls until sortKeysOfHashtable rebuilds it.
        if (white.Count != 0)
            namesList = listsIntersection(allKeys, white);
        else
            namesList = allKeys;

        while (true)
        {
            // After 31 rejected draws the loop gives up and the method still returns. The result
            // is whatever pattern was last looked up, which may lie outside its range, or null if
            // every draw matched lastPattern.
            if (trials > 30)
            {
                Debug.Log("balloons.Patterns.trials exceeded");
                break;
            }
            // Random.Range with int arguments excludes the upper bound, so index is always a valid
            // position. The candidate list must not be empty, because indexing an empty list
            // throws.
            int index = UnityEngine.Random.Range(0, namesList.Count);
            key = namesList[index];
            // This check comes before the table lookup, so a repeated key leaves pattern holding
            // the previous draw.
            if (lastPattern == key)
            {
                trials++;
                continue;
            }
            object data = balloonsPatternsData[key];
            if (!(data is balloonPattern)) data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(balloonPattern));
            pattern = (balloonPattern)data;
            // Removal shrinks namesList, so later draws in this call choose only among the
            // remaining keys, and each over-max key costs at most one trial.
            if (pattern.max > 0 && patternsCount > pattern.max)
            {
                namesList.RemoveAt(index);
                trials++;
                continue;
            }
            if (pattern.min > 0 && patternsCount < pattern.min)
            {
                trials++;
                continue;
            }
            patternFound = true;
            trials++;
            if (!patternFound)
            {
                continue;
            }
            break;
        }
        // Recorded even when trials ran out, so the next call avoids this key either way.
        lastPattern = key;
        lastAppearedFeatureSince++;
        return pattern;
    }




}
