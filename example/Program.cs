// The start: plays Unity's part. It loads the first scene, then reads one command a line and prints
// the screen after each:
//   tap X Y    taps what is at board cell X, Y      click NAME   clicks the object named NAME
//   key NAME   holds a key (Escape, Space) a frame  gui TEXT     presses the OnGUI button TEXT
//   wait S     runs S seconds of frames
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Scenes.Register();
		PlayerLoop.LoadLevel("InitScent");
		Console.WriteLine(Screen());
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null) {
			Do(line);
			Console.WriteLine(Screen());
		}
	}

	public static void Do(string command)
	{
		string[] words = command.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "tap":
			string[] cell = rest.Split(' ');
			Tap(int.Parse(cell[0]), int.Parse(cell[1]));
			break;
		case "click":
			GameObject target = GameObject.Find(rest);
			if (target == null) Console.WriteLine("no object named " + rest);
			else target.SendMessage("OnClick");
			PlayerLoop.Frame();
			break;
		case "key":
			PlayerLoop.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
			PlayerLoop.Frame();
			break;
		case "gui":
			PlayerLoop.guiButton = rest;
			PlayerLoop.Frame();
			break;
		case "wait":
			PlayerLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture));
			break;
		default:
			Console.WriteLine("commands: tap X Y, click NAME, key NAME, gui TEXT, wait S");
			break;
		}
	}

	// NGUI's raycast: the collider nearest the camera at that point is hit and gets OnClick.
	public static void Tap(int x, int y)
	{
		BoxCollider hit = null;
		foreach (GameObject o in PlayerLoop.objects) {
			BoxCollider c = o.GetComponent<BoxCollider>();
			if (c == null || !o.activeInHierarchy) continue;
			Vector3 p = o.transform.position + c.center;
			if (Math.Abs(p.x - x) <= c.size.x / 2 && Math.Abs(p.y - y) <= c.size.y / 2 && (hit == null || p.z < hit.transform.position.z)) hit = c;
		}
		UICamera.lastHit = new RaycastHit { collider = hit };
		UICamera.hoveredObject = hit == null ? null : hit.gameObject;
		if (hit != null) hit.gameObject.SendMessage("OnClick");
		PlayerLoop.Frame();
	}

	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendFormat("== {0} | {1}{2} | level {3} | score {4} | target {5} | best {6}\n", PlayerLoop.sceneName, GameClassScript.gameStatus,
			GameClassScript.gamePause ? " (paused)" : "", GameClassScript.gameLevel, GameClassScript.score, GameClassScript.targetScore, GameClassScript.maxScore);
		if (GameClassScript.gameMode == GameClassScript.GameMode.Task)
			s.AppendFormat("task {0}{1}{2}\n", TaskScript.task, TaskScript.taskWanCheng ? " done" : "", GameClassScript.gameOver ? " over" : "");
		List<string> labels = new List<string>(), panels = new List<string>();
		foreach (GameObject o in PlayerLoop.objects) {
			UILabel label = o.GetComponent<UILabel>();
			XiaLaUIScript panel = o.GetComponent<XiaLaUIScript>();
			if (label != null && o.activeInHierarchy && !string.IsNullOrEmpty(label.text) && !InHiddenPanel(o.transform))
				labels.Add(o.name + ": " + Regex.Replace(label.text, @"\[[0-9a-fA-F]{6}\]|\[-\]", "").Replace("\n", " / "));
			if (panel != null && panel.showed && o.activeInHierarchy) panels.Add(o.name);
		}
		s.Append("labels: ").AppendLine(string.Join(" | ", labels));
		s.Append("panels shown: ").AppendLine(string.Join(", ", panels));
		if (PlayerLoop.sceneName.ToLower() != "scene01") return s.ToString();
		s.Append("props: ").AppendLine(string.Join(", ", GameClassScript.daoJuKuangList));
		// A jelly is its colour's letter (* rainbow) and a mark: + selected, # iced, @ locked.
		for (int j = GameClassScript.boxY - 1; j >= 0; j--) {
			s.Append(j.ToString().PadLeft(3)).Append(' ');
			for (int i = 0; i < GameClassScript.boxX; i++) {
				SpawnBoxObjectScript box = GameClassScript.boxLite[i, j];
				if (box == null) s.Append(".  ");
				else s.Append(box.myNumber < 0 ? '*' : (char)('A' + box.myNumber))
					.Append(box.isSelect ? '+' : box.isBingGuoDong ? '#' : box.isSuoGuoDong ? '@' : ' ').Append(' ');
			}
			s.AppendLine();
		}
		s.Append("    ");
		for (int i = 0; i < GameClassScript.boxX; i++) s.Append(i).Append("  ");
		return s.AppendLine().ToString();
	}

	static bool InHiddenPanel(Transform t)
	{
		for (; t != null; t = t.parent) {
			XiaLaUIScript panel = t.GetComponent<XiaLaUIScript>();
			if (panel != null && !panel.showed) return true;
		}
		return false;
	}
}
