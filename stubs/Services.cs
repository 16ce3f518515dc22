// Stand-ins for the services the game calls and that cannot run here: Google Analytics, the ad banner
// and interstitial (ADManger; no banner, so its height is 0) and Game Center (scores, matches). Each
// prints what it was asked and does nothing else.
using System;

public static class GoogleAnalytics
{
	public static void StartTracking() { Console.WriteLine("[GoogleAnalytics] StartTracking"); }
}

public static class ADManger
{
	public static int ADHight = 0;

	public static void ShowInterstitial() { Console.WriteLine("[ADManger] ShowInterstitial"); }
}

public static class GameCenterManager
{
	public static void reportScore(long score, string leaderboardId) { Console.WriteLine("[GameCenter] reportScore " + score + " " + leaderboardId); }
}

public class GameCenterMultiplayer
{
	public static GameCenterMultiplayer instance = new GameCenterMultiplayer();

	public void FindMatch(int minPlayers, int maxPlayers) { Console.WriteLine("[GameCenter] FindMatch " + minPlayers + ".." + maxPlayers); }
}
