/*
 * Acts as an item slot button. Each frame it takes its item name from
 * GameClassScript.daoJuKuangList at index myDaoJuNumber. It shows its highlight while it is the
 * shared useButton. Clicking selects or deselects the item through the shared useDaoJuName,
 * useDaoJuing and useButton statics.
 */
using UnityEngine;

public class DaoJuButton : MonoBehaviour
{
	public int myDaoJuNumber;
	public string daoJuName;
	public UISprite sprite;
	public GameObject xuanZhongXiaoGuo;
	public TimeKuangUI timeKuangUI;
	
	private GameUpdateScript gameUpdate;
	void Start ()
	{
		gameUpdate=Camera.main.GetComponent<GameUpdateScript>();
	}
	
	void Update ()
	{
		// The sprite is set before daoJuName is refreshed, so the sprite shows the name from the
		// previous frame.
		sprite.spriteName=daoJuName;
		daoJuName=GameClassScript.daoJuKuangList[myDaoJuNumber];
		if(GameClassScript.useButton==this){
			xuanZhongXiaoGuo.active=true;
		}else{
			xuanZhongXiaoGuo.active=false;
		}
	}

	void OnClick(){
		// Acts only on a non-empty slot, and only when no item is in use or this same item is in
		// use.
		if((daoJuName!="DaoJu_Null"&&GameClassScript.useDaoJuName=="DaoJu_Null")
		   ||(daoJuName!="DaoJu_Null"&&GameClassScript.useDaoJuName==daoJuName&&GameClassScript.useDaoJuName!="DaoJu_Null")
		   ){
			// Selecting DragGuoDong starts the timer panel at 15 and plays its sound; clicking it
			// again while it is in use does nothing here.
			if(daoJuName=="DragGuoDong"){
				if(!(GameClassScript.useDaoJuName==daoJuName)){
					this.timeKuangUI.time=15;
					this.timeKuangUI.showUI=true;
					this.timeKuangUI.audio.Play();
					GameClassScript.useDaoJuName=daoJuName;
					GameClassScript.useButton=this;
				}
			}else{
				GameClassScript.useDaoJuing=!GameClassScript.useDaoJuing;
				if(GameClassScript.useDaoJuing){
					GameClassScript.useDaoJuName=daoJuName;
					GameClassScript.useButton=this;
				}else{
					GameClassScript.useDaoJuName="DaoJu_Null";
					GameClassScript.useButton=null;
				}
			}
		}
	}
}
