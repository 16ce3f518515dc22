/*
 * Each frame eases the object's local position toward endPosition, then snaps onto it and stops
 * for good once within five units.
 */
using UnityEngine;

public class FeiTing : MonoBehaviour
{
	public Vector3 endPosition;
	public float speed=2;
	public bool stop;
	
	void Update ()
	{
		//飞艇飞到终点后停下
		if(!stop){
			transform.localPosition=Vector3.Lerp(transform.localPosition,endPosition,Time.deltaTime*speed);
			if(Vector3.Distance(transform.localPosition,endPosition)<5f){
				transform.localPosition=endPosition;
				stop=true;
			}
		}
	}
}
