/*
 * On click, sets the game mode to Default without loading a scene.
 */
using UnityEngine;

public class DefaultGameButton : MonoBehaviour
{
	void OnClick(){
		GameClassScript.gameMode=GameClassScript.GameMode.Default;
	}
}
