/*
 * Shows a floating combo banner. Combo picks a sprite for the combo count and starts the float.
 * Update fades the sprite and eases it toward endPosition. Once it gets within 5 units, Update
 * hides it and resets its position and alpha. Start publishes this instance in
 * GameClassScript.fuDongUI.
 */
using UnityEngine;

public class FuDongUI : MonoBehaviour {
	public bool fuDong;
	public Vector3 startPosition;
	public Vector3 endPosition;
	public UISprite mySprite;
	public float speed=20;
	public AudioClip[] audioLite;

	private float colorA=1;
	void Start () 
	{
		mySprite=GetComponent<UISprite>();
		GameClassScript.fuDongUI=this;
	}
	
	void Update () 
	{
		if(fuDong){
			if(!this.mySprite.enabled){
				this.mySprite.enabled=true;
			}
			// Alpha drops by 1 per second, so the banner is fully clear after about one second
			// even if it has not arrived.
			colorA-=1*Time.deltaTime;
			mySprite.color=new Color(1,1,1,colorA);
			this.transform.localPosition=Vector3.Lerp(transform.localPosition,endPosition,Time.deltaTime*speed);
		}
		//结束
		if(Vector3.Distance(this.transform.localPosition,endPosition)<5f){
			fuDong=false;
			this.transform.localPosition=startPosition;
			colorA=1;
			this.mySprite.enabled=false;
		}
	}

	public void Combo(int comboNumber)
	{
		// Counts 5 to 6 show Yee!, 7 to 9 show Good, and 10 or more show Perfect, all with
		// audioLite[0]; counts below 5 do nothing.
		if(comboNumber>=5&&comboNumber<7){
			mySprite.spriteName="Yee!";
			fuDong=true;
			this.audio.clip=audioLite[0];
			this.audio.Play();
		}else if(comboNumber>=7&&comboNumber<10){
			mySprite.spriteName="Good";
			fuDong=true;
			this.audio.clip=audioLite[0];
			this.audio.Play();
		}else if(comboNumber>=10){
			mySprite.spriteName="Perfect";
			fuDong=true;
			this.audio.clip=audioLite[0];
			this.audio.Play();
		}
	}
}
