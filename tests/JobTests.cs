/*
 * Checks each job of the game end to end by loading a scene through Game, driving it with Host.Do,
 * Host.Tap and PlayerLoop.Run or Frame, and then reading GameClassScript statics, objects found by
 * name and captured console output. GameClassScript, TaskScript and PlayerPrefs are static and
 * outlive a test, so each test sets the values it relies on before it acts. The assembly attribute
 * in Game turns off parallel runs, so two tests do not touch that state at once.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One test a job of the game, run from its scenes as the start runs them.
public class JobTests
{
	[Fact]
	public void BootTracksThenLoadsThroughTheLoadingBar()
	{
		// Capture swaps Console.Out, so lines printed during the test (StartTracking,
		// ShowInterstitial, reportScore) can be searched afterwards.
		StringWriter printed = Game.Capture();
		// The destination is set before the boot scene loads, because the loading scene reads it
		// to decide where to go.
		GameClassScript.toSceneName = "StartScene";
		Game.Load("InitScent");
		PlayerLoop.Frame();
		Assert.Contains("StartTracking", printed.ToString());
		Assert.Equal("LoadingScene", PlayerLoop.sceneName);
		UISlider bar = Game.Find<UISlider>("Slider");
		// Half a second is enough for the bar to leave 0, and ten more seconds are enough to
		// finish loading.
		PlayerLoop.Run(0.5f);
		Assert.True(bar.value > 0);
		PlayerLoop.Run(10);
		Assert.Equal("StartScene", PlayerLoop.sceneName);
	}

	[Fact]
	public void MenusLeadToTheGameAndTheTasks()
	{
		Game.Load("StartScene");
		// Task mode is set first so that the next assert shows StartGame switching back to
		// Default.
		GameClassScript.gameMode = GameClassScript.GameMode.Task;
		Host.Do("click StartGame");
		Assert.Equal(GameClassScript.GameMode.Default, GameClassScript.gameMode);
		Assert.Equal("LoadingScene", PlayerLoop.sceneName);
		PlayerLoop.Run(10);
		Assert.Equal("scene01", PlayerLoop.sceneName);

		Game.Load("StartScene");
		Host.Do("click RenWu");
		PlayerLoop.Run(10);
		Assert.Equal("RenWuScene", PlayerLoop.sceneName);
		Host.Do("click task01");
		Assert.Equal(GameClassScript.GameMode.Task, GameClassScript.gameMode);
		// Choosing task01 also sets the task countdown to 150.
		Assert.Equal(150, TaskScript.timeJiShi);
		Host.Do("click StartGame");
		PlayerLoop.Run(10);
		Assert.Equal("scene01", PlayerLoop.sceneName);

		Host.Do("click NextLevel");
		Assert.Equal(TaskScript.Task.task02, TaskScript.task);
		PlayerLoop.Run(10);
		// The final true argument makes the name comparison ignore case.
		Assert.Equal("scene01", PlayerLoop.sceneName, true);
	}

	[Fact]
	public void APlayedLevelSelectsPopsAndDropsJellies()
	{
		GameClassScript.gameMode = GameClassScript.GameMode.Default;
		Game.Load("scene01");
		// After one second the level is still being entered with LevelPanel shown; by eleven
		// seconds play has started on a full board of 8 columns by 12 rows, 96 jellies.
		PlayerLoop.Run(1);
		Assert.Equal(GameClassScript.GameStatus.joingGame, GameClassScript.gameStatus);
		Assert.True(Game.Find<XiaLaUIScript>("LevelPanel").showed);
		PlayerLoop.Run(10);
		Assert.Equal(GameClassScript.GameStatus.gameStart, GameClassScript.gameStatus);
		Assert.Equal(96, Game.Count());
		Assert.True(GameStartGO.gameGo.isPlay);

		// Column 0 reads A, A, B from the bottom and every other cell is filler. The first tap
		// selects the two A's and previews 2*2*6 = 24, and the second tap pops them, so B falls to
		// row 0 and row 1 empties.
		Game.Board("B-------", "A-------", "A-------");
		Host.Tap(0, 0);
		Assert.True(Game.At(0, 1).isSelect);
		Assert.EndsWith("+24", Game.Find<UILabel>("ScoreTiShi").text);
		Host.Tap(0, 0);
		Assert.Equal(24, GameClassScript.score);
		Assert.Equal(1, Game.At(0, 0).myNumber);
		Assert.Null(Game.At(0, 1));
	}

	[Fact]
	public void SettlementClearsTheRestRecordsAndEndsTheGameBelowTarget()
	{
		StringWriter printed = Game.Capture();
		// NO1Score at 1000 keeps this run from taking first place, and NO2Score at 0 lets the
		// run's score land there.
		PlayerPrefs.SetInt("NO1Score", 1000);
		PlayerPrefs.SetInt("NO2Score", 0);
		// Column 0 reads A, A, B, C from the bottom. Once the A pair pops, B and C cannot pair, so
		// the tap ends play and settlement starts.
		Game.Board("C", "B", "A", "A");
		Host.Tap(0, 0);
		Host.Tap(0, 0);
		Assert.Equal(GameClassScript.GameStatus.gameSettlement, GameClassScript.gameStatus);
		PlayerLoop.Run(3);
		Assert.Equal(0, Game.Count());
		// Two leftovers add 400 to the 24 earned. NO2Score records 24, the score before that
		// bonus, while reportScore sends the full 424.
		Assert.Equal(24 + 400, GameClassScript.score);
		Assert.Equal(24, PlayerPrefs.GetInt("NO2Score"));
		Assert.Contains("ShowInterstitial", printed.ToString());
		Assert.Contains("reportScore 424", printed.ToString());
		Assert.Equal(GameClassScript.GameStatus.gameOver, GameClassScript.gameStatus);
	}

	[Fact]
	public void GameOverPanelCountsTheScoreUpAndPlaysAgain()
	{
		Game.StartLevel();
		// Forcing gameOver with a score and newRecord already set is enough to bring up the panel
		// without playing a level.
		GameClassScript.score = 500;
		GameClassScript.newRecord = true;
		GameClassScript.gameStatus = GameClassScript.GameStatus.gameOver;
		PlayerLoop.Run(1);
		Assert.True(Game.Find<XiaLaUIScript>("GameOver").showed);
		// After four seconds the DeFen label has counted all the way up to 500.
		PlayerLoop.Run(4);
		Assert.Equal("500", Game.Find<UILabel>("DeFen").text);
		Assert.Equal("New\nRecord", Game.Find<UILabel>("GameInfo").text);
		Assert.NotNull(GameObject.Find("FaGuang"));
		Host.Do("click Again");
		PlayerLoop.Run(5);
		Assert.Equal("scene01", PlayerLoop.sceneName);
		// Again reloads scene01 and resets both the status and the score.
		Assert.NotEqual(GameClassScript.GameStatus.gameOver, GameClassScript.gameStatus);
		Assert.Equal(0, GameClassScript.score);
	}

	[Fact]
	public void PauseBackAndPullDownPanels()
	{
		Game.StartLevel();
		Assert.True(Game.Find<XiaLaUIScript>("GameUI").showUI);
		Assert.Null(GameObject.Find("GameName"));
		Host.Do("click Pause");
		Assert.True(GameClassScript.gamePause);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("PausePanel"));
		// A tap while paused leaves the jelly unselected.
		Host.Tap(3, 3);
		Assert.False(Game.At(3, 3).isSelect);
		Host.Do("click Pause");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PausePanel"));

		// Opening MenuPanel also stops time, and Back restores the time scale at once but hides
		// the panel only over the following second.
		Host.Do("click XiaLa");
		PlayerLoop.Run(1);
		Assert.True(Game.Find<XiaLaUIScript>("MenuPanel").showUI);
		Assert.Equal(0, Time.timeScale);
		Host.Do("click Back");
		Assert.Equal(1, Time.timeScale);
		PlayerLoop.Run(1);
		Assert.False(Game.Find<XiaLaUIScript>("MenuPanel").showed);
	}

	[Fact]
	public void CountdownStartsTheGameAndTheLevelBarFills()
	{
		// This test loads scene01 directly instead of calling StartLevel, so the countdown is seen
		// from its first frame.
		Game.Load("scene01");
		TaskScript.timeJiShi = 150;
		PlayerLoop.Frame();
		UISprite number = Game.Find<UISprite>("DaoJiShi");
		Assert.Equal("3", number.spriteName);
		// The digit is "2" at 1.5 seconds and "go" at 3.5 seconds, but the game starts only by 5.5
		// seconds, when the countdown object is removed.
		PlayerLoop.Run(1.5f);
		Assert.Equal("2", number.spriteName);
		PlayerLoop.Run(2);
		Assert.Equal("go", number.spriteName);
		Assert.False(GameClassScript.isStartGame);
		PlayerLoop.Run(2);
		Assert.True(GameClassScript.isStartGame);
		Assert.Null(GameObject.Find("DaoJiShiUI"));

		GameClassScript.levelBar = 50;
		// After one second the slider sits between 0.45 and 0.5, so it moves toward levelBar/100
		// rather than jumping to it.
		PlayerLoop.Run(1);
		Assert.InRange(Game.Find<UISlider>("LevelBar").value, 0.45f, 0.5f);
		GameClassScript.levelBar = 100;
		// At 100 a single frame shows NextLevelTip and raises gameLevel to 2.
		PlayerLoop.Frame();
		Assert.NotNull(GameObject.Find("NextLevelTip"));
		Assert.Equal(2, GameClassScript.gameLevel);
	}

	[Fact]
	public void TaskTimerRunsWhileTheAirshipStands()
	{
		GameClassScript.gameMode = GameClassScript.GameMode.Task;
		Game.Load("scene01");
		TaskScript.timeJiShi = 150;
		// At 1.5 seconds the airship is still moving and the timer still reads 150. Three seconds
		// later it has stopped, TaskPanel shows, and the timer has dropped by one to four.
		PlayerLoop.Run(1.5f);
		TaskUpdateScript task = Game.Find<TaskUpdateScript>("Task");
		Assert.Null(GameObject.Find("GameOver"));
		Assert.False(Game.Find<FeiTing>("FeiTing").stop);
		Assert.Equal(150, task.jiShi);
		PlayerLoop.Run(3);
		Assert.True(Game.Find<FeiTing>("FeiTing").stop);
		Assert.True(Game.Find<XiaLaUIScript>("TaskPanel").showUI);
		Assert.InRange(task.jiShi, 146, 149);
		// Reaching 2000 points completes task01 within one frame.
		GameClassScript.score = 2000;
		PlayerLoop.Frame();
		Assert.True(TaskScript.taskWanCheng);
		// With one second left, 1.1 seconds of frames bring the label to "0" and end the game.
		task.jiShi = 1;
		PlayerLoop.Run(1.1f);
		Assert.Equal("0", Game.Find<UILabel>("TaskTime").text);
		Assert.True(GameClassScript.gameOver);
	}

	[Fact]
	public void ABigGroupGivesAPropThatTheNextTapApplies()
	{
		// Row 2 holds seven A's and row 1 two B's. Popping the A's scores 7*7*6 = 294, fills prop
		// slot 0 and shows "Good".
		Game.Board("AAAAAAA-", "BB------", "--------");
		Host.Tap(0, 2);
		Host.Tap(0, 2);
		Assert.Equal(7 * 7 * 6, GameClassScript.score);
		Assert.NotEqual("DaoJu_Null", GameClassScript.daoJuKuangList[0]);
		Assert.Equal("Good", Game.Find<UISprite>("FuDong").spriteName);

		// The slot is overwritten with a known prop so that the column it pops can be predicted.
		GameClassScript.daoJuKuangList[0] = "VerticalEliminate";
		PlayerLoop.Run(1);
		Host.Do("click DaoJu0");
		Assert.True(GameClassScript.useDaoJuing);
		Assert.NotNull(GameObject.Find("XuanZhong"));
		SpawnBoxObjectScript low = Game.At(2, 0), high = Game.At(2, 1);
		// Tapping (2, 1) pops the whole of column 2, which after the A's are gone is the two
		// filler jellies below, and it empties the slot.
		Host.Tap(2, 1);
		Assert.False(low.isActive);
		Assert.False(high.isActive);
		Assert.Equal("DaoJu_Null", GameClassScript.daoJuKuangList[0]);
		Assert.False(GameClassScript.useDaoJuing);
	}

	[Fact]
	public void LanguageAndAdHeight()
	{
		Game.StartLevel();
		bool chinese = Application.systemLanguage == SystemLanguage.Chinese;
		// Captions follow Application.systemLanguage, so the expected text is chosen the same way.
		Assert.Equal(chinese ? "目标" : "Target", Game.Find<UILabel>("TargetCaption").text);
		Game.Board("AA");
		Host.Tap(0, 0);
		Assert.Contains(chinese ? "组合" : "Combo", Game.Find<UILabel>("ScoreTiShi").text);

		// One frame at 50 moves TopBar to y = 50. The static is reset right away so that later
		// tests see a height of 0, while TopBar keeps 50 until the next frame.
		ADManger.ADHight = 50;
		PlayerLoop.Frame();
		ADManger.ADHight = 0;
		Assert.Equal(50, GameObject.Find("TopBar").transform.localPosition.y);
	}

	[Fact]
	public void SceneryMoves()
	{
		Game.Load("StartScene");
		PlayerLoop.Frame();
		Transform yun = GameObject.Find("Yun1").transform, ship = GameObject.Find("Ship").transform;
		// A cloud placed just inside x = 20 is found between -20 and -10 one second later, so it
		// has wrapped to the left.
		yun.position = new Vector3(19.99f, 3, 0);
		PlayerLoop.Run(1);
		Assert.InRange(yun.position.x, -20, -10);
		Assert.NotEqual(0, ship.localRotation.z);

		Game.StartLevel();
		PlayerLoop.Run(3);
		Assert.False(GameStartGO.gameGo.isPlay);
		Assert.Equal(0, Game.Find<UISprite>("GO").color.a);
		// The particle is given scale 8. Half a second brings its x scale to between 7 and 8, and
		// after one second in all it is gone from the loop.
		GameObject line = (GameObject)Object.Instantiate(Resources.Load("Particle/VerticalAndHorizontalParticle"));
		line.GetComponent<VerticalAndHorizontalParticle>().scale = 8;
		PlayerLoop.Run(0.5f);
		Assert.InRange(line.transform.localScale.x, 7, 8);
		PlayerLoop.Run(0.5f);
		Assert.DoesNotContain(line, PlayerLoop.objects);
	}

	[Fact]
	public void QiHuPanelAndGameCenterButton()
	{
		StringWriter printed = Game.Capture();
		Game.Load("StartScene");
		PlayerLoop.Frame();
		Host.Do("gui Login");
		Host.Do("gui UploadScore 2000");
		Host.Do("click GameCenter");
		// The two OnGUI buttons and the GameCenter click are checked only by the calls they print.
		Assert.Contains("currentActivity.toLogin()", printed.ToString());
		Assert.Contains("currentActivity.uploadScore(2000)", printed.ToString());
		Assert.Contains("FindMatch 2..2", printed.ToString());
	}

	[Fact]
	public void HelpersMathAndTriggerBoxes()
	{
		Game.StartLevel();
		float first = MyMathfScript.MyPingPong(10, 100);
		// Two calls with rate 100 differ by 0.2, and a call with -100 steps back by the same
		// amount.
		Assert.Equal(first + 0.2f, MyMathfScript.MyPingPong(10, 100), 3);
		Assert.Equal(first, MyMathfScript.MyPingPong(10, -100), 3);
		Assert.Equal(1, MyMathfScript.MySign(3));
		Assert.Equal(-1, MyMathfScript.MySign(-2));
		// Zero counts as negative here.
		Assert.Equal(-1, MyMathfScript.MySign(0));

		// Seven trigger boxes, myX 0 to 6, are added by hand. The check stays true until box 2 has
		// myPositionY 3, at which point box 2 takes jelly (2, 2) as its downBox, and myPositionY
		// 12 sets close.
		TriggerBoxScript[] boxes = new TriggerBoxScript[7];
		for (int i = 0; i < 7; i++) {
			GameObject o = new GameObject("Trigger" + i);
			o.AddComponent<BoxCollider>();
			boxes[i] = o.AddComponent<TriggerBoxScript>();
			boxes[i].myX = i;
		}
		PlayerLoop.Frame();
		Assert.True(GameClassScript.EmptyGuoDong());
		boxes[2].myPositionY = 3;
		PlayerLoop.Frame();
		Assert.False(GameClassScript.EmptyGuoDong());
		Assert.Same(Game.At(2, 2), boxes[2].downBox);
		boxes[2].myPositionY = 12;
		PlayerLoop.Frame();
		Assert.True(boxes[2].close);
	}
}
