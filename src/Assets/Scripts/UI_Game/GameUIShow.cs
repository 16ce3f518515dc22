/*
 * Every frame, shows gameUI and hides gameName only while gameStatus is gameStart, and does the
 * reverse otherwise.
 */
using UnityEngine;

public class GameUIShow : MonoBehaviour
{
	public XiaLaUIScript gameUI;
	public XiaLaUIScript pauseUI;
	public GameObject gameName;
	
	void Update ()
	{
		if(GameClassScript.gameStatus==GameClassScript.GameStatus.gameStart){
			gameUI.showUI=true;
			gameName.SetActive(false);
		}else{
			gameUI.showUI=false;
			gameName.SetActive(true);
		}
	}
}
