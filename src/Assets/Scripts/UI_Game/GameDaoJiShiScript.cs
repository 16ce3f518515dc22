/*
 * Runs the countdown shown before play starts. Update lowers nowLianJiShu each second, and
 * LianJiJiSuan shows the number, or go at zero. Whenever the value changes, LianJiAnimation pops
 * the sprite to double size and faint alpha and plays the voice clip for 3, 2, 1 or go. Scale and
 * color then ease back each frame. Below zero, it sets GameClassScript.isStartGame and slides UI
 * toward y 700, deactivating it within 30 units.
 */
using UnityEngine;

public class GameDaoJiShiScript : MonoBehaviour
{
	public AudioClip three;
	public AudioClip two;
	public AudioClip one;
	public AudioClip go;
	
	public GameObject UI;
	public UISprite sprite;

	public int lianJiShu;
	public int nowLianJiShu;

	private float time;
	private Vector3 startScale;
	private bool jiShiOver;
	void Start ()
	{
		startScale=transform.localScale;
		time=Time.time;
	}
	
	void Update ()
	{
		LianJiJiSuan();
		//每1秒为单位，计时
		if(Time.time-time>1){
			time=Time.time;
			nowLianJiShu--;
		}
		if(jiShiOver){
			UI.transform.localPosition=Vector3.Lerp(UI.transform.localPosition,new Vector3(0,700,0),Time.deltaTime*10);
			if(700-UI.transform.localPosition.y<30){
				UI.SetActiveRecursively(false);
			}
		}
	}
	
	void LianJiJiSuan(){
		if(nowLianJiShu>0){
			sprite.spriteName=nowLianJiShu.ToString();
			
		}else if(nowLianJiShu==0){
			sprite.spriteName="go";
		}else if(nowLianJiShu<0){
			jiShiOver=true;
			GameClassScript.isStartGame=true;
		}
		
		transform.localScale+=(startScale-transform.localScale)*Time.deltaTime*20;
		sprite.color=Color.Lerp(sprite.color, new Color(1,1,1,1), Time.deltaTime*4);
		// lianJiShu trails nowLianJiShu, so the pop fires once per change; if both start equal,
		// the first value gets no pop.
		if(lianJiShu!=nowLianJiShu){
			LianJiAnimation();
			lianJiShu=nowLianJiShu;
		}
	}
	void LianJiAnimation(){
		transform.localScale=startScale*2;
		sprite.color=new Color(1,1,1,0.2f);
		if(nowLianJiShu==3){
			this.audio.volume=1;
			this.audio.clip=three;
			this.audio.Play();
		}
		if(nowLianJiShu==2){
			this.audio.volume=1;
			this.audio.clip=two;
			this.audio.Play();
		}
		if(nowLianJiShu==1){
			this.audio.volume=1;
			this.audio.clip=one;
			this.audio.Play();
		}
		if(nowLianJiShu==0){
			this.audio.volume=1;
			this.audio.clip=go;
			this.audio.Play();
		}
	}
}
