/*
 * On click, advances TaskScript.task and loads Scene01 through LoadingScene.
 */
using UnityEngine;

public class NextLevelButton : MonoBehaviour
{
	void OnClick(){
		TaskScript.task++;
		GameClassScript.toSceneName="Scene01";
		Application.LoadLevel("LoadingScene");
	}
}
