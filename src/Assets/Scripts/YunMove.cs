/*
 * Moves the object along fanXiang at a random whole speed from 1 to 4 and wraps its world x
 * between startPosition and endPosition.
 */
using UnityEngine;

public class YunMove : MonoBehaviour
{
	public Vector3 fanXiang=new Vector3(1,0,0);
	public float startPosition=-20;
	public float endPosition=20;
	
	private float speed;
	private Transform myTransform;
	void Start ()
	{
		// These bounds replace any inspector values with -20 and 20.
		startPosition=-20;
		endPosition=20;
		speed=Random.Range(1,5);
		myTransform=transform;
	}
	
	void Update ()
	{
		myTransform.Translate(fanXiang*Time.deltaTime*speed);
		// The sign of fanXiang.x chooses which edge to wrap at; Translate moves in local space,
		// while the wrap check reads world x.
		if(fanXiang.x>0){
			if(myTransform.position.x>endPosition)
				myTransform.position=new Vector3(startPosition,myTransform.position.y,myTransform.position.z);
		}
		if(fanXiang.x<0){
			if(myTransform.position.x<startPosition)
				myTransform.position=new Vector3(endPosition,myTransform.position.y,myTransform.position.z);
		}
	}
}
