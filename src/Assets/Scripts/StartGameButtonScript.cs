/*
 * On click, sets the target scene to scene01 and loads it through LoadingScene.
 */
using UnityEngine;

public class StartGameButtonScript : MonoBehaviour
{
	void OnClick(){
		GameClassScript.toSceneName="scene01";
		
		Application.LoadLevel("LoadingScene");
	}
}
