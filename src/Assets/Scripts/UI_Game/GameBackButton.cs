/*
 * On click, clears the pause flag, toggles the panel's showUI and resets time scale to 1.
 */
using UnityEngine;

public class GameBackButton : MonoBehaviour
{
	public XiaLaUIScript xiaLaUI;
	void Start ()
	{
		
	}
	
	void OnClick(){
		if(GameClassScript.gamePause)
			GameClassScript.gamePause=false;
		xiaLaUI.showUI=!xiaLaUI.showUI;
		Time.timeScale=1;
	}
}
