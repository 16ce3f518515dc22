/*
 * On click, sets the target scene to RenWuScene and loads it through LoadingScene.
 */
using UnityEngine;

public class StartScene_RenWuButton : MonoBehaviour
{
	void OnClick(){
		GameClassScript.toSceneName="RenWuScene";
		Application.LoadLevel("LoadingScene");
	}
}
