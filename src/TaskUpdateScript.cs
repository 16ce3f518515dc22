/*
 * Runs task mode. Each frame it shows or hides xiaLaUI, displays the countdown jiShi and checks
 * the current task. The task sets TaskScript.taskWanCheng at 2000 points and sets
 * GameClassScript.gameOver once the countdown is at 0.
 */
using UnityEngine;

public class TaskUpdateScript : MonoBehaviour {

	public XiaLaUIScript xiaLaUI;
	public XiaLaUIScript pauseUI;

	float time;

	public int jiShi;

	public FeiTing feiTing;

	void Start () {

		// In JieBang mode the whole object is switched off, so none of this runs.
		if (GameClassScript.gameMode == GameClassScript.GameMode.JieBang) {
			gameObject.SetActiveRecursively(false);
		}

		time = Time.time;

		jiShi = TaskScript.timeJiShi;
	}

	public UILabel timeText;

	void Update () {

		// The drop-down panel is shown only while a game is running, not over, and the pause panel
		// is hidden.
		if (GameClassScript.isStartGame&& !GameClassScript.gameOver && !pauseUI.showUI) {
			xiaLaUI.showUI = true;
		}else{
			xiaLaUI.showUI = false;
		}

		timeText.text = jiShi.ToString ();

		switch (TaskScript.task) {
		case TaskScript.Task.task01:
			Task01();
			break;
		case TaskScript.Task.task02:
			Task02();
			break;
		case TaskScript.Task.task03:
			Task03();
			break;
		case TaskScript.Task.task04:
			Task04();
			break;
		}

		// The countdown runs only while feiTing.stop is true.
		if (feiTing.stop) {
			TimeJiShi();
		}
	
	}

	void Task01(){

		if (GameClassScript.score >= 2000) {
			TaskScript.taskWanCheng = true;
		}

		if (jiShi <= 0) {
			GameClassScript.gameOver = true;
		}
	}

	void Task02(){

		if (GameClassScript.score >= 2000) {
			TaskScript.taskWanCheng = true;
		}
		
		if (jiShi <= 0) {
			GameClassScript.gameOver = true;
		}

	
	}
	
	void Task03(){
		
		if (GameClassScript.score >= 2000) {
			TaskScript.taskWanCheng = true;
		}
		
		if (jiShi <= 0) {
			GameClassScript.gameOver = true;
		}

	
	}
	
	void Task04(){
		
		if (GameClassScript.score >= 2000) {
			TaskScript.taskWanCheng = true;
		}
		
		if (jiShi <= 0) {
			GameClassScript.gameOver = true;
		}

	}

	/// <summary>
	/// Subtracts at most one per frame once more than a second has passed, and stops at 0.
	/// </summary>
	void TimeJiShi(){
		if (Time.time - time > 1) {
			time = Time.time;

			if(jiShi > 0){
				jiShi--;
			}

		}
	}

}
