/*
 * Each frame slides the object part of the way toward showPosition or hidePosition, as showUI
 * picks; showed turns true only near showPosition while shown.
 */
using UnityEngine;

public class XiaLaUIScript : MonoBehaviour
{
	public bool showUI;
	public bool showed;
	public Vector3 showPosition;
	public Vector3 hidePosition;
	public float speed=10;
	
	void Update ()
	{
		//下拉面板
		Vector3 toPosition=showUI?showPosition:hidePosition;
		transform.localPosition=Vector3.Lerp(transform.localPosition,toPosition,Time.deltaTime*speed);
		showed=showUI&&Vector3.Distance(transform.localPosition,showPosition)<5f;
	}
}
