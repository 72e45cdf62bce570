/*
 * Holds one arithmetic question (sum, minus or multiplication) on two integers and produces its
 * display text, its answer and distinct wrong answers. getWrongAnswers draws random operand pairs
 * near the real ones and grades them with getAnswerOfParams, the same rule as the real answer.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class mathEquation{
	public mathEquationType type;
	public int param1;
	public int param2;

	public virtual  string  getEquationText (){
		string text = string.Empty;
		
		// For minus, the larger operand is printed first, matching the absolute value that
		// getAnswerOfParams returns: param1 3 and param2 8 show "8 - 3" and answer 5.
		if ( type == mathEquationType.minus ) text += Mathf.Max( param1 , param2 ) + " ";
		else text += param1 + " ";

		if ( type == mathEquationType.sum )	text += "+";
		else if ( type == mathEquationType.minus )	text += "-";
		else if ( type == mathEquationType.multiplication )	text += "*";

		if ( type == mathEquationType.minus ) text += " " + Mathf.Min( param1 , param2 ) ;
		else text += " " + param2 ;

		return text ;
	}
	public static  int  getAnswerOfParams (mathEquationType type, int param1, int param2){

		int equationAnswer = param1 ;

		if ( type == mathEquationType.sum ) equationAnswer += param2 ;
		else if ( type == mathEquationType.minus )	equationAnswer -= param2 ;
		else if ( type == mathEquationType.multiplication )	equationAnswer *= param2;

		return Mathf.Abs( equationAnswer );

	}
	public virtual  int  getAnswer (){
		return getAnswerOfParams (type ,param1,param2);
	}
	
	public virtual  List<int>  getWrongAnswers (int count){
		int correctAnswer = getAnswer() ;

		List<int> answers = new List<int>();

		int trials = 0;

		//first lets create a from to range to not return crazy numbers
		int base2 = 2;
		int from1 ;
		int to1 ;
		int from2;
		int to2;
		bool rangeCreated = false;
		while(true){
			from1 = (int) Mathf.Floor(param1 / base2);
			to1 = param1 * base2;
			from2 = (int) Mathf.Floor(param2 / base2);
			to2 = param2 * base2;
			
			// Widens the operand ranges until they offer more than count + 1 values. For param1 3,
			// param2 4 and count 3, base 2 gives 1 to 6 and 2 to 8, so the count is 10 and the
			// loop stops.
			int rangeCount = to1-from1+to2-from2-1;
			if (rangeCount > count +1) rangeCreated = true;
			else base2++;

			if ( rangeCreated ) break;
		}

		//now lets start creating wrong answers
		while (answers.Count < count )
		{
			// After 30 rejected draws in total, every remaining slot gets a random five-digit
			// number instead.
			if ( trials > 30){
				Debug.Log("getWrongAnswers.trials exceeded, param1=" + param1 + ", param2="+ param2+",base="+base2+",count="+count+",from1="+from1+",from2="+from2+",to1="+to1+",to2="+to2);
				answers.Add( Random.Range(10000, 99999) );
			}
			else{
				int randParam1 = Random.Range(from1, to1);
				int randParam2 = Random.Range(from2, to2);
				int anotherAnswer = getAnswerOfParams( type , randParam1 , randParam2 ) ;

				if ( anotherAnswer == correctAnswer ) trials++ ;
				else if ( answers.Contains( anotherAnswer ) ) trials++ ;
				else answers.Add( anotherAnswer ) ;
			}
			
		}
		

		return answers;
	}


}
