/*
 * Toggles pause. A click flips GameClassScript.gamePause and sets time scale to 0 or 1. Every
 * frame, Update shows pauseUI and the pressed sprite while the flag is set.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
	public UISprite slicedSprite;
	public GameObject pauseUI;
	void Update ()
	{
		if(!GameClassScript.gamePause){
			pauseUI.SetActive(false);
			slicedSprite.spriteName="StopGameButton";
		}else{
			pauseUI.SetActive(true);
			slicedSprite.spriteName="StopGameButtonDown";
		}
	}
	
	void OnClick(){
		GameClassScript.gamePause=!GameClassScript.gamePause;
		if(!GameClassScript.gamePause){	
			Time.timeScale=1f;
		}else{
			Time.timeScale=0;
			slicedSprite.spriteName="StopGameButtonDown";
		}
	}
}
