/*
 * Plays a zoom-in effect. PlayGo is ignored while an effect is running; otherwise it sets the
 * sprite to six times its scale and invisible, then plays the audio. Update shrinks it toward its
 * start scale while raising alpha. When it comes within 0.1, it snaps to start scale at full
 * alpha. After 1.2 seconds, it hides the sprite and ends. The static gameGo field exposes the
 * instance.
 */
using UnityEngine;

public class GameStartGO : MonoBehaviour
{
	public static GameStartGO gameGo;
	public bool isPlay;
	private Vector3 startScale;
	private Transform myTransform;
	private UISprite uiSprite;
	private float time;
	void Start ()
	{
		gameGo=this;
		startScale=transform.localScale;
		myTransform=transform;
		uiSprite=GetComponent<UISprite>();
	}
	
	void Update ()
	{
		if(isPlay){
			myTransform.localScale+=(startScale-myTransform.localScale)*Time.deltaTime*10;
			// Alpha follows scale linearly, with 6x giving 0 and 1x giving 1; for example, 3.5x
			// gives 1 - 2.5/5 = 0.5.
			float a=1-(this.myTransform.localScale.x-startScale.x)/(startScale.x*6-startScale.x);
			uiSprite.color=new Color(uiSprite.color.r,uiSprite.color.g,uiSprite.color.b,a);
			if(myTransform.localScale!=startScale){
				if(myTransform.localScale.x-startScale.x<0.1f){
					myTransform.localScale=startScale;
					uiSprite.color=new Color(uiSprite.color.r,uiSprite.color.g,uiSprite.color.b,1);
					time=Time.time;
				}
			}else{
				if(Time.time-time>1.2f){
					uiSprite.color=new Color(uiSprite.color.r,uiSprite.color.g,uiSprite.color.b,0);
					isPlay=false;
				}
			}
		}
	}
	public void PlayGo(){
		if(!isPlay){
			isPlay=true;
			myTransform.localScale=startScale*6;
			uiSprite.color=new Color(uiSprite.color.r,uiSprite.color.g,uiSprite.color.b,0);
			audio.Play();
		}
	}
}
