/*
 * Turns a balloon layout into a math question. fillPatterns loads the static key list and the
 * table of equation patterns. getPattern asks balloonsPatterns for a layout, labels it with an
 * equation from getBestMathEquation, and writes the correct answer on one random non-feature
 * balloon and wrong answers on the rest. All state is static and shared, so fillPatterns must run
 * before getPattern, and lastMathEquation carries over between calls to avoid repeating the
 * previous question.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
[System.Serializable]
public class mathPatterns : MonoBehaviour
{
	[System.NonSerialized]
	public static Hashtable balloonsPatternsData = new Hashtable();

	[System.NonSerialized]
	public static List<string> equationKeys = new List<string>();

	[System.NonSerialized]
	public static List<mathEquationPattern> mathEquationPatterns = new List<mathEquationPattern>();

	[System.NonSerialized]
	public static mathEquation lastMathEquation;
	
	/// <summary>
	/// equationKeys are handed unchanged to balloonsPatterns.getPattern on every request.
	/// </summary>
	public static void  fillPatterns (){
		
		//sum
		equationKeys.Add("two_2_4");
		equationKeys.Add("two_5_3");
		equationKeys.Add("two_2_5");
		equationKeys.Add("two_1_4");
		equationKeys.Add("three_1_3_5");
		equationKeys.Add("three_1_2_5");
		equationKeys.Add("three_3_4_5");
		equationKeys.Add("three_2_3_4");
		equationKeys.Add("four_1_2_4_5");
		equationKeys.Add("four_1_2_4_5_f");
		equationKeys.Add("five_1_2_3_4_5");

		// Each line is one pattern: this first one applies when patternsCount is 3 to 10 and draws
		// both operands with Random.Range(2, 5), so 2 to 4.
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(3).setMax(10).setMinParams(2).setMaxParams(5));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMax(10).setMaxParam1(1).setMaxParam2(8));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(9).setMax(30).setMinParams(2).setMaxParams(9));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(22).setMax(60).setMinParams(4).setMaxParams(9));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(60).setMax(75).setMinParam1(3).setMaxParam1(7).setMinParam2(9).setMaxParam2(19));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(70).setMax(90).setMinParams(10).setMaxParams(15));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(70).setMax(90).setMinParam1(3).setMaxParam1(8).setMinParam2(9).setMaxParam2(29));
		
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(85).setMax(120).setMinParams(12).setMaxParams(20));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(119).setMax(160).setMinParam1(9).setMaxParam1(19).setMinParam2(20).setMaxParam2(50));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(150).setMax(190).setMinParam1(10).setMaxParam1(19).setMinParam2(20).setMaxParam2(100));
		
		// A pattern with no setMax keeps max 0, so it applies to every patternsCount from its min
		// upward.
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(180).setMinParams(20).setMaxParams(100));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.sum).setMin(250).setMinParams(30).setMaxParams(200));


		//minus

		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(10).setMax(20).setMinParams(1).setMaxParams(5));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(20).setMax(40).setMinParams(3).setMaxParams(8));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(40).setMax(70).setMinParams(4).setMaxParams(10));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(55).setMax(85).setMinParam1(3).setMaxParam1(7).setMinParam2(11).setMaxParam2(20));
		
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(85).setMax(120).setMinParams(8).setMaxParams(20));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(115).setMax(150).setMinParams(10).setMaxParams(40));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(145).setMinParams(20).setMaxParams(100));
		
		// The largest minus and multiplication patterns draw operands up to 998, since the upper
		// bound is excluded.
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.minus).setMin(250).setMinParams(50).setMaxParams(999));
			

		//multiplication
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(40).setMax(50).setMinParam1(1).setMaxParam1(3).setMaxParams(4));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(50).setMax(75).setMinParam1(2).setMaxParam1(3).setMinParam2(2).setMaxParam2(7));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(75).setMax(95).setMinParam1(3).setMaxParam1(5).setMinParam2(3).setMaxParam2(9));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(90).setMax(140).setMinParams(4).setMaxParams(10));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(125).setMax(200).setMinParam1(2).setMaxParam1(4).setMinParam2(10).setMaxParam2(20));
		
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(200).setMinParams(10).setMaxParams(20));

		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(300).setMinParams(10).setMaxParams(100));
		mathEquationPatterns.Add(new mathEquationPattern().setType(mathEquationType.multiplication).setMin(400).setMinParams(50).setMaxParams(999));
		
	}


	
	public static balloonPattern  getPattern ( int patternsCount ){

		balloonPattern pattern = balloonsPatterns.getPattern(patternsCount,equationKeys);
		// Returns null without drawing an equation when no layout is available.
		if (pattern == null ) return null ;

		pattern.max = pattern.max * 2;
		
		
		mathEquation equation = getBestMathEquation(patternsCount);
		pattern.setText( equation.getEquationText() ).setColor( balloons.Instance.getRandomColorNameButCurrent() ) ;
		
		// The answer is the absolute value from getAnswerOfParams, so it matches the text shown
		// for minus.
		int answer = equation.getAnswer() ;


		// There is one wrong answer per item minus one. Each item other than the correct one takes
		// the next wrong answer from the front of the list, so the list is empty after the loop.
		int correctAnswerIndex = getCorrectAnswerIndex(pattern);
		List<int> wrongAnswers = equation.getWrongAnswers( pattern.items.Count - 1 );
		for(int i = 0 ; i < pattern.items.Count ; i++){
			balloonPatternItem item = pattern.items[i];
			if ( i == correctAnswerIndex ) item.setText( answer.ToString() ).setCurrentColor(true);
			else {
				item.setText( wrongAnswers[0].ToString() ).setCurrentColor(false);
				wrongAnswers.RemoveAt(0);
			}
		}


		
		return pattern;
	}

	public static int getCorrectAnswerIndex (balloonPattern pattern){
		int correctAnswerIndex = -1;
		while (true){
			// Redraws until it lands on an item whose getIsFeature is false; the pattern needs at
			// least one such item for the loop to end.
			correctAnswerIndex = Random.Range(0, pattern.items.Count);
			if ( ! pattern.items[correctAnswerIndex].getIsFeature() ) break;
			Debug.Log("correct answer should not be as feature");
		}

		return correctAnswerIndex;
	}

	public static mathEquation  getBestMathEquation ( int patternsCount ){

		mathEquation equation = null;


		int trials = 0;
		bool patternFound = false;
		mathEquationPattern pattern = null;
		while (true){
			if (trials > 30){
				Debug.Log("trials exceeded");
				break;
			}
			// A pattern is usable when patternsCount lies within its nonzero bounds: at 50, the
			// 22-to-60 sum pattern passes and the 3-to-10 one is redrawn.
			pattern = mathEquationPatterns[ Random.Range(0, mathEquationPatterns.Count) ] ;

			if ( pattern.max > 0 && patternsCount > pattern.max ) continue ;
			if ( pattern.min > 0 && patternsCount < pattern.min ) continue ;
			
			patternFound = true;

			
			bool balloonIsFoundWithoutSameValue = false;
			
			int equationTrials = 0;
			while (true){
				if (equationTrials > 25){
					Debug.Log("equationTrials exceeded");
					break;
				}

				equation = new mathEquation();
				equation.type = pattern.type;

				if ( equation.type == mathEquationType.minus ) {
					// For minus, param2 is drawn below param1, so the difference is positive. With
					// params 3 to 8, param1 is 4 to 7, say 6, and param2 is 3 to 5.
					equation.param1 = Random.Range(pattern.minParam1+1, pattern.maxParam1);
					equation.param2 = Random.Range(pattern.minParam2 , Mathf.Max(equation.param1,pattern.minParam2));
				}else {
					equation.param1 = Random.Range(pattern.minParam1, pattern.maxParam1);
					equation.param2 = Random.Range(pattern.minParam2, pattern.maxParam2);
				}

				// An equation is accepted only if it differs from the previous question and no
				// balloon already shows its answer. After 26 tries, the last one drawn is used
				// anyway.
				if ( lastMathEquation != null  && lastMathEquation.type==equation.type && lastMathEquation.param1 == equation.param1 && lastMathEquation.param2 == equation.param2 ) balloonIsFoundWithoutSameValue = false ;
				else if ( balloons.Instance.balloonsCountHoldingThisText( equation.getAnswer().ToString() ) == 0 ) balloonIsFoundWithoutSameValue = true ;
				equationTrials++;
				if ( balloonIsFoundWithoutSameValue ) break;
			}

			trials++;

			// patternFound is set by the first pattern within bounds, so the outer loop runs its
			// equation search once and stops.
			if (patternFound) break;
		}

		// Remembered so the next call can avoid producing the same type and operands.
		lastMathEquation = equation;
		return equation;
	}




}
