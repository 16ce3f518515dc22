using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the start (example/) does: its scenes, the player loop, its taps and clicks.
static class Game
{
	public static void Load(string scene)
	{
		Scenes.Register();
		// Statics outlive a test: a pause leaves timeScale at 0 and tasks change, so each load
		// resets them.
		Time.timeScale = 1;
		TaskScript.task = TaskScript.Task.task01;
		TaskScript.timeJiShi = 0;
		TaskScript.taskWanCheng = false;
		PlayerLoop.LoadLevel(scene);
	}

	public static StringWriter Capture()
	{
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		return printed;
	}

	// scene01 in Default mode, run until the board stands and play starts.
	public static void StartLevel()
	{
		GameClassScript.gameMode = GameClassScript.GameMode.Default;
		Load("scene01");
		PlayerLoop.Run(11);
		Assert.Equal(GameClassScript.GameStatus.gameStart, GameClassScript.gameStatus);
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// Starts a level and repaints its board, bottom row last: A-C a colour, * rainbow, - a filler that
	// pairs with nothing, . or nothing given an empty cell.
	public static void Board(params string[] rows)
	{
		StartLevel();
		for (int i = 0; i < GameClassScript.boxX; i++)
			for (int j = 0; j < GameClassScript.boxY; j++) {
				SpawnBoxObjectScript box = GameClassScript.boxLite[i, j];
				// Rows are given top first while j counts from the bottom: with three rows, j = 0
				// reads rows[2].
				int row = rows.Length - 1 - j;
				// Missing rows and short rows leave cells empty. A filler alternates 3 and 4 like
				// a chessboard, so no two neighbours pair.
				char c = row >= 0 && i < rows[row].Length ? rows[row][i] : '.';
				if (c == '.') {
					box.gameObject.SetActive(false);
					GameClassScript.boxLite[i, j] = null;
				} else box.myNumber = c == '*' ? -1 : c == '-' ? 3 + (i + j) % 2 : c - 'A';
			}
	}

	public static SpawnBoxObjectScript At(int x, int y)
	{
		return GameClassScript.boxLite[x, y];
	}

	public static int Count()
	{
		int n = 0;
		foreach (SpawnBoxObjectScript box in GameClassScript.boxLite)
			if (box != null) n++;
		return n;
	}
}
