/*
 * On click, switches to Task mode and sets TaskScript.task to the matching task; only task01 also
 * sets TaskScript.timeJiShi, to 150.
 */
using UnityEngine;

public class TaskButton : MonoBehaviour
{
	public Task task;
	void OnClick(){
		GameClassScript.gameMode=GameClassScript.GameMode.Task;
		switch(task){
		case Task.task01:
			TaskScript.task=TaskScript.Task.task01;
			TaskScript.timeJiShi=150;
			break;
		case Task.task02:
			TaskScript.task=TaskScript.Task.task02;
			break;
		case Task.task03:
			TaskScript.task=TaskScript.Task.task03;
			break;
		case Task.task04:
			TaskScript.task=TaskScript.Task.task04;
			break;
		}
	}
	
	public enum Task{
		task01,
		task02,
		task03,
		task04
	}
}
