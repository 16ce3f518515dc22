/*
 * Drives the game-over panel. While gameStatus is gameOver, it opens the panel and plays its sound
 * once. Once the panel reports showed, it counts the displayed score toward GameClassScript.score.
 * In Task mode, the object deactivates itself at start.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour
{
	public XiaLaUIScript xiaLaUI;
	public UILabel fourSameText;
	public UILabel fiveSameText;
	public UILabel sixSameText;
	public UILabel sevenSameText;
	public UILabel deFenText;
	public bool newRecord;
	public Transform faGuang;
	public UILabel gameInfo;
	public GameObject newParticle;

	private float deFen;
	private float showDeFen;
	private bool playMusice;
	void Start ()
	{
		if(GameClassScript.gameMode==GameClassScript.GameMode.Task){
			this.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update ()
	{
		//打开面板
		if(GameClassScript.gameStatus==GameClassScript.GameStatus.gameOver){
			xiaLaUI.showUI=true;
			if(!playMusice){
				playMusice=true;
				audio.Play();
			}
		}else{
			xiaLaUI.showUI=false;
		}
		//显示分数
		if(GameClassScript.gameStatus==GameClassScript.GameStatus.gameOver&&xiaLaUI.showed){
			ShowGameOverUI();
		}
		if(newRecord){
			faGuang.Rotate(0,0,90*Time.deltaTime);
		}
		if(Input.GetKeyDown(KeyCode.Space)){
			GameClassScript.gameOver=true;
		}
	}
	
	void ShowGameOverUI(){
		deFen=GameClassScript.score;
		// Closes twice the remaining gap per second; for example, from 0 toward 1000 it shows
		// about 33 after one 60 fps frame.
		showDeFen+=(deFen-showDeFen)*Time.deltaTime*2;
        deFenText.text=Mathf.RoundToInt(showDeFen).ToString();
		// Triggers once when the shown score is within 20 of the target and
		// GameClassScript.newRecord is set, turning on the rotating glow and the New Record text.
		if(deFen-Mathf.RoundToInt(showDeFen)<20&&!newRecord&&GameClassScript.newRecord){
			newRecord=true;
			faGuang.gameObject.active=true;
			gameInfo.text="New\nRecord";
			newParticle.SetActive(false);
		}
	}
}
