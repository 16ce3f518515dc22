/*
 * Shared static state for task mode: current task, countdown start and completion flag.
 */
using UnityEngine;

public class TaskScript {

	public enum Task{
		task01 = 1,
		task02 = 2,
		task03 = 3,
		task04 = 4
	}

	public static Task task = Task.task01;

	public static int timeJiShi;
	public static bool taskWanCheng;
}
