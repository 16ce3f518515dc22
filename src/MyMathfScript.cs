/*
 * Static helpers that keep their last value in shared fields, so all callers share one state.
 */
using UnityEngine;

public class MyMathfScript {

	static float nowValue;
	static int mySignValue;

	public static float MyPingPong(float speed,float toValue){

		if(nowValue < toValue){
			nowValue += Time.deltaTime*speed;
		}
		if(nowValue > toValue ){
			nowValue -= Time.deltaTime*speed;
		}

		return nowValue;
	}

	/// <summary>
	/// Zero leaves the previous result, so MySign(0) returns the sign of the last nonzero input, or
	/// 0 before any.
	/// </summary>
	public static int MySign(float sign){
		if (sign > 0) {
			mySignValue = 1;
		}

		if (sign < 0) {
			mySignValue = -1;
		}

		return mySignValue;
	}


}
