/*
 * Describes when and how to draw an equation. min and max bound the patternsCount that the pattern
 * suits, with 0 meaning no bound, and the param fields bound each operand for Random.Range, whose
 * int upper bound is excluded. Every setter returns this, so a pattern can be built in one chained
 * expression.
 */
using UnityEngine;

[System.Serializable]
public class mathEquationPattern{
	public int min;
	public int max;
	public mathEquationType type;
	
	public int minParam1 = 1;
	public int minParam2 = 1;
	public int maxParam1 = 1;
	public int maxParam2 = 1;

	
	public virtual  mathEquationPattern  setMax (int value){
		max = value;
		return this;
	}
	public virtual  mathEquationPattern  setMin (int value){
		min = value;
		return this;
	}
	public virtual  mathEquationPattern  setMaxParam1 (int value){
		maxParam1 = value;
		return this;
	}
	public virtual  mathEquationPattern  setMinParam1 (int value){
		minParam1 = value;
		return this;
	}
	public virtual  mathEquationPattern  setMaxParam2 (int value){
		maxParam2 = value;
		return this;
	}
	public virtual  mathEquationPattern  setMinParam2 (int value){
		minParam2 = value;
		return this;
	}
	public virtual  mathEquationPattern  setMaxParams (int value){
		maxParam1 = value;
		maxParam2 = value;
		return this;
	}
	public virtual  mathEquationPattern  setMinParams (int value){
		minParam1 = value;
		minParam2 = value;
		return this;
	}
	public virtual  mathEquationPattern  setType (mathEquationType value){
		type = value;
		return this;
	}

}
