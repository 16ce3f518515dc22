// The game's scenes and prefabs, built as Unity would load them from the project: each object with the
// scripts and the fields its scripts read. Art and sound are blank placeholders (a sprite name, a clip
// of a short length).
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The jelly prefab, built once in Register and kept here across scene loads, since LoadLevel
	/// clears PlayerLoop.objects but not this field; Scene01 hands it to
	/// GameUpdateScript.boxObject.
	/// </summary>
	static GameObject jelly;

	/// <summary>
	/// Must run before the first PlayerLoop.LoadLevel, which indexes scenes by name and throws
	/// KeyNotFoundException for a name not added here; keys match ignoring case, so "Scene01" also
	/// finds Scene01.
	/// </summary>
	public static void Register()
	{
		// Each entry is a builder that runs on every load, so a scene gets fresh objects each
		// time; every object made registers itself in PlayerLoop.objects through the GameObject
		// constructor.
		PlayerLoop.scenes["InitScent"] = () => Make("InitScent").AddComponent<InitScent>();
		// The Slider object is a separate root, not a child of LoadingScene; the lambda's value is
		// the assigned slider, which the Action discards.
		PlayerLoop.scenes["LoadingScene"] = () => Make("LoadingScene").AddComponent<LoadingScene>().slider = Make("Slider").AddComponent<UISlider>();
		PlayerLoop.scenes["StartScene"] = StartScene;
		PlayerLoop.scenes["RenWuScene"] = RenWuScene;
		PlayerLoop.scenes["scene01"] = Scene01;

		// Built before any scene is loaded, so its objects sit in PlayerLoop.objects only until
		// PlayerLoop.Prefab takes the whole hierarchy out again.
		jelly = Make("GuoDong");
		SpawnBoxObjectScript box = jelly.AddComponent<SpawnBoxObjectScript>();
		jelly.AddComponent<tk2dSprite>();
		jelly.AddComponent<BoxCollider>();
		jelly.AddComponent<Animation>();
		// xiaoGuo, daoYin and selectAnimation are children of the jelly, so Instantiate copies
		// them too and points each copy's fields at its own children rather than the prefab's.
		box.xiaoGuo = Make("xiaoGuo", jelly).AddComponent<tk2dSprite>();
		box.daoYin = Make("daoYin", jelly).AddComponent<tk2dSprite>();
		box.selectAnimation = Make("selectAnimation", jelly);
		// Copies keep activeSelf, so every new jelly starts with its selection child inactive.
		box.selectAnimation.SetActive(false);
		PlayerLoop.Prefab(jelly);

		// Keyed by the path scripts pass to Resources.Load; the lookup ignores case, and a path
		// not added here gives null.
		PlayerLoop.prefabs["Particle/GuoDongJieSuan"] = PlayerLoop.Prefab(Make("GuoDongJieSuan"));
		PlayerLoop.prefabs["Particle/BombEliminateParticle"] = PlayerLoop.Prefab(Make("BombEliminateParticle"));
		GameObject line = Make("VerticalAndHorizontalParticle");
		GameObject zi = Make("zi", line);
		zi.AddComponent<MeshRenderer>();
		// zi lies inside the copied hierarchy, so each particle copy gets its own zi transform.
		line.AddComponent<VerticalAndHorizontalParticle>().zi = zi.transform;
		PlayerLoop.prefabs["Particle/VerticalAndHorizontalParticle"] = PlayerLoop.Prefab(line);
		GameObject bianCai = Make("BianCaiGuoDongParticle");
		bianCai.AddComponent<AudioSource>().clip = Clip("BianCai");
		PlayerLoop.prefabs["Particle/BianCaiGuoDongParticle"] = PlayerLoop.Prefab(bianCai);
	}

	static void StartScene()
	{
		GameObject start = Make("StartGame");
		start.AddComponent<DefaultGameButton>();
		start.AddComponent<StartGameButtonScript>();
		Make("RenWu").AddComponent<StartScene_RenWuButton>();
		Make("Yun1").AddComponent<YunMove>();
		Make("Yun2").AddComponent<YunMove>().fanXiang = new Vector3(-1, 0, 0);
		GameObject ship = Make("Ship");
		ship.AddComponent<ShipProperty>();
		ship.AddComponent<ShipBobble>();
		Make("QiHu").AddComponent<QiHuSocialManager>();
		Make("GameCenter").AddComponent<IOSNativeButton>().buttonType = IOSNativeButton.ButtonType.findMatch;
	}

	static void RenWuScene()
	{
		// Makes task01 to task04, with TaskButton.Task values 0 to 3 cast from the loop index.
		for (int i = 0; i < 4; i++)
			Make("task0" + (i + 1)).AddComponent<TaskButton>().task = (TaskButton.Task)i;
		Make("StartGame").AddComponent<StartGameButtonScript>();
	}

	static void Scene01()
	{
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		GameUpdateScript update = camera.AddComponent<GameUpdateScript>();
		MusiceManger musice = camera.AddComponent<MusiceManger>();
		musice.audioObject = Make("AudioObject", camera).AddComponent<AudioSource>();
		musice.guoDongXiao = Clip("guoDongXiao");
		musice.guoDongLuo = Clip("guoDongLuo");
		musice.selectGuoDong = Clip("selectGuoDong");
		musice.guoDongSettlement = Clip("guoDongSettlement");
		musice.guoDongBing = Clip("guoDongBing");
		musice.guoDongSuo = Clip("guoDongSuo");
		update.musiceManger = musice;
		update.boxObject = jelly;

		GameObject topBar = Make("TopBar");
		topBar.AddComponent<UIMatchAD>();
		update.fenShu = Label("Score", topBar);
		update.gameLevel = Label("Level", topBar);
		update.targetScore = Label("Target", topBar);
		update.maxScore = Label("Best", topBar);
		LanguageScript caption = Label("TargetCaption", topBar).gameObject.AddComponent<LanguageScript>();
		caption.english = "Target";
		caption.chinese = "目标";
		update.levelSettlement = Label("LevelSettlement", null);
		update.scoreTiShi = Label("ScoreTiShi", null);
		update.levelCompleted = Panel("LevelPanel");

		GameUIShow show = Make("GameUIShow").AddComponent<GameUIShow>();
		show.gameUI = Panel("GameUI");
		show.gameName = Make("GameName");
		XiaLaUIScript menu = Panel("MenuPanel");
		ShowXiaLaUIButton xiaLa = Make("XiaLa").AddComponent<ShowXiaLaUIButton>();
		xiaLa.xiaLaUI = menu;
		xiaLa.buttonType = ShowXiaLaUIButton.type.show;
		xiaLa.runTime = 0.5f;
		xiaLa.timeScale = 0;
		// Back is a child of the menu panel, so it moves with it; Host.Screen also skips labels
		// under a panel whose showed is false.
		Make("Back", menu.gameObject).AddComponent<GameBackButton>().xiaLaUI = menu;

		GameObject pause = Make("Pause");
		PauseButton pauseButton = pause.AddComponent<PauseButton>();
		pauseButton.slicedSprite = pause.AddComponent<UISprite>();
		pauseButton.pauseUI = Make("PausePanel");

		GameObject go = Make("GO");
		go.AddComponent<UISprite>().color = new Color(1, 1, 1, 0);
		go.AddComponent<AudioSource>().clip = Clip("go");
		go.AddComponent<GameStartGO>();

		GameObject fuDong = Make("FuDong");
		fuDong.AddComponent<UISprite>().enabled = false;
		fuDong.AddComponent<AudioSource>();
		FuDongUI fuDongUI = fuDong.AddComponent<FuDongUI>();
		fuDongUI.endPosition = new Vector3(0, 200, 0);
		fuDongUI.audioLite = new AudioClip[] { Clip("combo") };

		GameObject daoJiShiUI = Make("DaoJiShiUI");
		GameObject daoJiShi = Make("DaoJiShi", daoJiShiUI);
		daoJiShi.AddComponent<AudioSource>();
		GameDaoJiShiScript countdown = daoJiShi.AddComponent<GameDaoJiShiScript>();
		countdown.UI = daoJiShiUI;
		countdown.sprite = daoJiShi.AddComponent<UISprite>();
		countdown.three = Clip("three");
		countdown.two = Clip("two");
		countdown.one = Clip("one");
		countdown.go = Clip("go");
		countdown.nowLianJiShu = 3;

		GameObject bar = Make("LevelBar");
		bar.AddComponent<UISlider>();
		GameObject nextLevel = Make("NextLevelTip", bar);
		// Starts inactive, so GameObject.Find and Host.Screen skip it until something activates
		// it.
		nextLevel.SetActive(false);
		bar.AddComponent<GameBarScript>().nextLevel = nextLevel;

		GameObject timeKuang = Make("TimeKuang");
		timeKuang.AddComponent<AudioSource>().clip = Clip("time");
		TimeKuangUI timeKuangUI = timeKuang.AddComponent<TimeKuangUI>();
		timeKuangUI.timeText = Label("TimeText", timeKuang);
		// Three slots, DaoJu0 to DaoJu2, numbered 0 to 2 and all sharing the one TimeKuangUI.
		for (int i = 0; i < 3; i++) {
			GameObject slot = Make("DaoJu" + i);
			DaoJuButton daoJu = slot.AddComponent<DaoJuButton>();
			daoJu.myDaoJuNumber = i;
			daoJu.sprite = slot.AddComponent<UISprite>();
			daoJu.xuanZhongXiaoGuo = Make("XuanZhong", slot);
			daoJu.timeKuangUI = timeKuangUI;
		}

		TaskUpdateScript task = Make("Task").AddComponent<TaskUpdateScript>();
		task.xiaLaUI = Panel("TaskPanel");
		task.pauseUI = menu;
		// Setting a parent keeps the world position, so each child made here stays at the world
		// origin: under a panel at (0, 700, 0) its local position becomes (0, -700, 0), and it
		// moves with the panel from there.
		task.timeText = Label("TaskTime", task.xiaLaUI.gameObject);
		task.feiTing = Make("FeiTing", task.xiaLaUI.gameObject).AddComponent<FeiTing>();
		// Set after parenting, so this is relative to the task panel; FeiTing's endPosition is
		// left at zero, so it eases toward the panel's origin.
		task.feiTing.transform.localPosition = new Vector3(-400, 0, 0);
		Make("NextLevel", task.xiaLaUI.gameObject).AddComponent<NextLevelButton>();

		XiaLaUIScript overPanel = Panel("GameOver");
		GameObject over = overPanel.gameObject;
		over.AddComponent<AudioSource>().clip = Clip("gameOver");
		GameOverUI gameOver = over.AddComponent<GameOverUI>();
		gameOver.xiaLaUI = overPanel;
		gameOver.deFenText = Label("DeFen", over);
		gameOver.gameInfo = Label("GameInfo", over);
		gameOver.faGuang = Make("FaGuang", over).transform;
		gameOver.faGuang.gameObject.SetActive(false);
		gameOver.newParticle = Make("NewParticle", over);
		// Again reuses StartGameButtonScript, the same script as the StartGame buttons.
		Make("Again", over).AddComponent<StartGameButtonScript>();
	}

	/// <summary>
	/// A new object starts at the world origin; the parent setter then turns that into a local
	/// offset from the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<UILabel>();
	}

	// A pull-down panel, hidden above the screen.
	static XiaLaUIScript Panel(string name)
	{
		XiaLaUIScript panel = Make(name).AddComponent<XiaLaUIScript>();
		// Both the hide target and the current position are set to (0, 700, 0); showPosition keeps
		// its default of zero, so showing the panel slides it to the origin.
		panel.hidePosition = panel.transform.localPosition = new Vector3(0, 700, 0);
		return panel;
	}

	static AudioClip Clip(string name)
	{
		// At the default PlayerLoop.step of 0.02, a 0.3-second clip reports isPlaying for about 15
		// frames after Play, unless it loops.
		return new AudioClip { name = name, length = 0.3f };
	}
}
