/*
 * Runs a short effect that destroys itself after 0.8 seconds. It grows its x scale from 0 toward
 * scale and pulses zi's _TintColor alpha between 0 and 0.7.
 */
using UnityEngine;

public class VerticalAndHorizontalParticle : MonoBehaviour
{
	public int scale;
	public Transform zi;
	
	private float myScale;
	private Transform myTransform;

	void Start ()
	{
		Destroy(gameObject,0.8f);
		myTransform=transform;
		myTransform.localScale=new Vector3(0,1,1);
	}

	// Update is called once per frame
	void Update ()
	{
		myScale+=(scale-myScale)*Time.deltaTime*10;
		myTransform.localScale=new Vector3(myScale,1,1);
		zi.renderer.material.SetColor("_TintColor",new Color(1,1,1,Mathf.PingPong(Time.time,0.7f)));
	}
}
