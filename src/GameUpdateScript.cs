/*
 * Drives the level cycle of the board game. Update refreshes the score labels and combo hint every
 * frame, then runs a state machine on the shared GameClassScript.gameStatus. A level moves through
 * joingGame (banner for 4.5 s), waitStart (CreateBox fills GameClassScript.boxLite, then Go after
 * 6 s), gameStart, gameSettlement (boxes are cleared one by one while the reward is paid out) and
 * waitToNextLevel. That last state either loads the next level through InitializationLevel and
 * GameLevelReference or ends in gameOver. Eliminated boxes come back through the static boxPool,
 * which CreateBox reuses before it instantiates boxObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameUpdateScript : MonoBehaviour {
	
	public UILabel fenShu;
	public UILabel gameLevel;
	public UILabel targetScore;
	public UILabel maxScore;

	/// <summary>
	/// Settlement panel, shown by GameSettlement and hidden again in startUI, joingGame and
	/// gameOver.
	/// </summary>
	public UILabel levelSettlement;

	/// <summary>
	/// Combo hint, visible only while GameClassScript.sameBoxNumber is at least 2.
	/// </summary>
	public UILabel scoreTiShi;

	public XiaLaUIScript levelCompleted;

	/// <summary>
	/// Start time for the per-state delays. gameStart refreshes it every frame, and GameSettlement
	/// sets it when it finishes, so WaitToNextLevel's delays count from the end of settlement.
	/// </summary>
	public float time;
	/// <summary>
	/// Makes CreateBox run only once per waitStart; InitializationLevel clears it for the next
	/// level.
	/// </summary>
	bool createdBox = false;

	public MusiceManger musiceManger;

	/// <summary>
	/// Time the last box was removed during settlement; the next box goes only 0.7 s later.
	/// </summary>
	float settlementBoxTime;

	/// <summary>
	/// Set once settlement finishes, so GameSettlement stops redrawing the panel and scanning the
	/// board.
	/// </summary>
	bool settlemented;

	public GameObject settlementedParticle;
	/// <summary>
	/// Limits the score report in WaitToNextLevel to a single call.
	/// </summary>
	bool reportScored;

	public GameObject boxObject;

	public bool haveSame = true;

	/// <summary>
	/// Runs before this object's Start, so GameClassScript is initialized before the first level is
	/// set up.
	/// </summary>
	void Awake(){

		Application.targetFrameRate = 300;
		GameClassScript.InitializeGame ();

	}
	// Use this for initialization
	void Start () {
		// Level setup resets time, and the 4.5 s joingGame delay is measured from it.
		InitializationLevel ();
		GameClassScript.gameStatus = GameClassScript.GameStatus.joingGame;
		Camera.main.GetComponent<GameUpdateScript> ().time = Time.time;
	}

	/// <summary>
	/// Resets per-level timers and flags and loads the level's tuning; called at Start and again by
	/// WaitToNextLevel after gameLevel is incremented.
	/// </summary>
	void InitializationLevel(){

		time = Time.time;
		settlementBoxTime = Time.time;

		createdBox = false;
		settlemented = false;

		// Restarting the counter makes the first box of each new board drop with no delay (see
		// CreateBox).
		createTime = 0;

		GameLevelReference ();

		// Empties the static pool, so CreateBox reuses only boxes returned after this call and
		// instantiates boxObject for the rest.
		boxPool.Clear ();
		GameClassScript.gamePause = false;

	}
	// Update is called once per frame
	void Update () {

		// Escape is the back key under Unity on Android; it quits only from the start screen.
		if (GameClassScript.gameStatus == GameClassScript.GameStatus.startUI && Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}

		// On Windows a selection is dropped only on a left-mouse release that hit no UI collider.
		// On other platforms it is dropped on every frame where the last UI hit had no collider.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer) {
			if (Input.GetMouseButtonUp (0) && UICamera.lastHit.collider == null) {
				GameClassScript.ClearSameObjects ();
			}
		}else{
			if(UICamera.lastHit.collider==null){
				GameClassScript.ClearSameObjects ();
			}
		}

		// The labels are written before maxScore is raised below, so the best-score label shows a
		// new best one frame late.
		fenShu.text = GameClassScript.score.ToString ();

		gameLevel.text = GameClassScript.gameLevel.ToString ();
		targetScore.text = GameClassScript.targetScore.ToString ();
		maxScore.text = GameClassScript.maxScore.ToString ();

		if (GameClassScript.sameBoxNumber >= 2) {
			if (!scoreTiShi.gameObject.activeSelf) {
				scoreTiShi.gameObject.SetActive (true);
			}


			// The points shown are sameBoxNumber squared times scoreBeiShu: a group of 4 with
			// scoreBeiShu 10 shows +160.
			if(Application.systemLanguage == SystemLanguage.Chinese){
				scoreTiShi.text = "[ffde00]" + GameClassScript.sameBoxNumber.ToString () + "[ff5400]组合  [00aeff]得分[00fffc] +" + (GameClassScript.sameBoxNumber*GameClassScript.sameBoxNumber*GameClassScript.scoreBeiShu).ToString ();
			}else{
				scoreTiShi.text = "[ffde00]" + GameClassScript.sameBoxNumber.ToString () + "[ff5400]Combo  [00aeff]Score[00fffc] +" + (GameClassScript.sameBoxNumber*GameClassScript.sameBoxNumber*GameClassScript.scoreBeiShu).ToString ();
			}



		} else {
			if (scoreTiShi.gameObject.activeSelf) {
				scoreTiShi.gameObject.SetActive (false);
			}
		}

		if (GameClassScript.score >GameClassScript.maxScore) {
			GameClassScript.maxScore = GameClassScript.score;
		}

		switch (GameClassScript.gameStatus) {
		case GameClassScript.GameStatus.startUI:

			if (levelSettlement.gameObject.activeSelf) {
				levelSettlement.gameObject.SetActive (false);
			}


			if (levelCompleted.showUI) {
				levelCompleted.showUI = false;
			}

			break;
			
		case GameClassScript.GameStatus.joingGame:

			if (!levelCompleted.showUI) {
				levelCompleted.showUI = true;
			}

			if (levelSettlement.gameObject.activeSelf) {
				levelSettlement.gameObject.SetActive (false);
			}

			// After 4.5 s of banner the board is built in waitStart; time restarts here so the 6 s
			// wait before Go counts from this moment.
			if (Time.time - time > 4.5f) {
				GameClassScript.gameStatus = GameClassScript.GameStatus.waitStart;
				time = Time.time;

				if (levelCompleted.showUI) {
					levelCompleted.showUI = false;
				}

			}
			
			break;
			
		case GameClassScript.GameStatus.waitStart:
			
			if (!createdBox) {
				CreateBox ();
				createdBox = true;
			}
			
			
			if (Time.time - time >6) {
				
				GameStartGO.gameGo.PlayGo ();
				
				GameClassScript.gameStatus = GameClassScript.GameStatus.gameStart;
			}
			
			
			break;
			
		case GameClassScript.GameStatus.gameStart:
			
			// Refreshed on every frame of play, so time holds the moment play last ran when
			// another state takes over.
			time = Time.time;
			
			break;

		case GameClassScript.GameStatus.gameSettlement:

			GameSettlement ();

			break;
		case GameClassScript.GameStatus.waitToNextLevel:

			WaitToNextLevel();

			break;
		case GameClassScript.GameStatus.gameOver:
			
			if (levelSettlement.gameObject.activeSelf) {
				levelSettlement.gameObject.SetActive (false);
			}

			if (!levelCompleted.showUI) {
				levelCompleted.showUI = false;
			}

			break;
		}
	}

	/// <summary>
	/// Inactive boxes waiting for reuse. A SpawnBoxObjectScript adds itself when its shrink
	/// animation ends, and CreateBox takes boxes from the end. The list is static, so every
	/// instance shares it.
	/// </summary>
	public static List<SpawnBoxObjectScript> boxPool = new List<SpawnBoxObjectScript>();

	#region gameSettlement
	/// <summary>
	/// Shows the reward panel, then every 0.7 s removes the next box from boxLite and pays 200
	/// reward points for it. When the scan finds the board empty, it records high scores, adds the
	/// rest of the reward and moves to waitToNextLevel.
	/// </summary>
	void GameSettlement(){
		
		if (!settlemented) {
			if(Application.systemLanguage == SystemLanguage.Chinese){
				levelSettlement.text = "总奖励分数\n\n" + allRewardScore.ToString () + "\n\n奖励分数\n\n[ffe706]+" + rewardScore.ToString ();
			}else{
				levelSettlement.text = "Total Rewards\n\n" + allRewardScore.ToString () + "\n\nReward Score\n[ffe706]+" + rewardScore.ToString ();
			}

			if (!levelSettlement.gameObject.activeSelf) {
				levelSettlement.gameObject.SetActive (true);
			}

		}
		// While reward is left, each pass handles only one box; the early return ends the pass,
		// and settlementBoxTime restarts the 0.7 s wait.
		if (Time.time - settlementBoxTime > 0.7f && !settlemented) {

			// Rows are scanned from the top (k = boxY-1) down to row 0 and columns left to right,
			// so the bottom-right cell is visited last.
			for (int k = GameClassScript.boxY-1; k >= 0; k--) {
				for (int i = 0; i <GameClassScript.boxX; i++) {
					if (GameClassScript.boxLite[i,k] != null) {
						GameClassScript.boxLite[i,k].isActive = false;
						GameClassScript.boxLite[i,k].playEliminateAnimation = true;

						// The box is pulled to z = -3 and scaled to 2.5 before its eliminate
						// animation; it returns itself to the pool once it has shrunk.
						GameClassScript.boxLite[i,k].transform.localPosition = new Vector3(GameClassScript.boxLite[i,k].transform.localPosition.x,GameClassScript.boxLite[i,k].transform.localPosition.y,-3);

						GameClassScript.boxLite[i,k].transform.localScale = new Vector3(2.5f,2.5f,1);
						// Nulling the cell detaches the box from the board, so later scans treat
						// that cell as empty.
						GameClassScript.boxLite[i,k] = null;

						MusiceManger.PlayMusice(musiceManger.guoDongSettlement);

						settlementBoxTime = Time.time;

						// Trace with rewardScore 800 and 10 boxes: the first four removals each
						// take 200 and return, one every 0.7 s. The fifth leaves 0, so there is no
						// return and the remaining boxes are removed in that same pass. A later
						// pass finds the board empty and adds the remaining 0.
						if((rewardScore-200)>=0){
							rewardScore = rewardScore - 200;
							Instantiate(Resources.Load("Particle/GuoDongJieSuan"),new Vector3(i,k,-3),Quaternion.identity);
							return;
						}

					} else {
						// Reaching the last cell with it empty means every other cell is already
						// null, because non-empty cells either returned or were cleared earlier in
						// the scan.
						if(i==GameClassScript.boxX-1 && k==0){

							// Keys run from NO1Score to NO5Score. The score replaces the first
							// stored entry it beats, without shifting lower entries down; beating
							// slot 1 flags a new record.
							for(int j=1;j<6;j++){
								if(PlayerPrefs.GetInt("NO"+j+"Score")<GameClassScript.score){
									PlayerPrefs.SetInt("NO"+j+"Score",GameClassScript.score);

									if(j == 1){
										GameClassScript.newRecord = true;
									}

									break;
								}
							}

							ADManger.ShowInterstitial();
							settlemented = true;
							// Any reward not paid out box by box is added now.
							GameClassScript.score += rewardScore;
							// allRewardScore here is the value GameLevelReference set for the
							// level just finished, so it becomes the next level's reward. The very
							// first settlement uses rewardScore's field value of 800.
							rewardScore = allRewardScore;
							time = Time.time;

							GameClassScript.gameStatus = GameClassScript.GameStatus.waitToNextLevel;
							return;
						}
					}

				}
			}

		}

	}
	#endregion

	/// <summary>
	/// After settlement, reaching targetScore advances a level after 3 s. Otherwise the score is
	/// reported once and gameOver follows after 1 s.
	/// </summary>
	void WaitToNextLevel(){

		if (GameClassScript.score >= GameClassScript.targetScore) {
			if (Time.time - time > 3) {
				GameClassScript.gameLevel++;

				InitializationLevel();
				GameClassScript.gameStatus = GameClassScript.GameStatus.joingGame;
				time = Time.time;
			}
		}else{

			if (!reportScored) {
				reportScored = true;

				GameCenterManager.reportScore (GameClassScript.score, "ScoreTopiPhone");

			}
			if(Time.time-time > 1){
				GameClassScript.gameStatus = GameClassScript.GameStatus.gameOver;
			}
		}
	}

	/// <summary>
	/// Counts boxes created since InitializationLevel; it sets each box's drop delay.
	/// </summary>
	float createTime;

	/// <summary>
	/// Fills the boxX by boxY grid column by column, placing each box 20 units above its cell. Each
	/// SpawnBoxObjectScript then moves itself down to myBoxLiteX, myBoxLiteY once its delay has
	/// passed.
	/// </summary>
	void CreateBox(){
		for (int i=0;i<GameClassScript.boxX;i++){
			for (int j=0;j<GameClassScript.boxY;j++){

				GameObject boxObj = null;

				// Pooled boxes are taken from the end of the list and reactivated, which reruns
				// their Start through OnEnable.
				if(boxPool.Count>0){
					boxObj = boxPool[boxPool.Count-1].gameObject;
					boxObj.SetActive(true);
					boxPool.Remove(boxObj.GetComponent<SpawnBoxObjectScript>());
				}else{
					boxObj = Instantiate(boxObject, new Vector3(i, j + 15, 0), Quaternion.identity) as GameObject;
				}

				if (boxObj == null)
				{
					return;
				}

				SpawnBoxObjectScript spawnBoxObject = boxObj.GetComponent<SpawnBoxObjectScript>();

				// Every field from the box's previous use is reset, because pooled objects keep
				// their old values.
				spawnBoxObject.isBingGuoDong = false;
				spawnBoxObject.isSuoGuoDong = false;

				spawnBoxObject.mySames = 1;
				spawnBoxObject.JudgeEnd = false;
				spawnBoxObject.playEliminateAnimation = false;
				spawnBoxObject.isActive = true;
				spawnBoxObject.isSelect = false;

				spawnBoxObject.transform.localScale = new Vector3(1,1,1);
				spawnBoxObject.transform.eulerAngles = Vector3.zero;
				spawnBoxObject.transform.position = new Vector3(i,j+20,0);
				
				GameClassScript.boxLite[i, j] = spawnBoxObject;

				spawnBoxObject.myBoxLiteX = i;
				spawnBoxObject.myBoxLiteY = j;

				// The delay grows 0.05 s per box: with boxY = 10, the box at column 1, row 0 is
				// created eleventh (createTime 10) and waits 0.5 s.
				spawnBoxObject.toPositionTime = createTime*0.05f;
				spawnBoxObject.toPositionTimeJiLu = Time.time;

				// Integer Random.Range excludes the max, so min 2 and max 7 give kinds 2 to 6. The
				// highest index any level reaches is 12, the last entry of guoDongName.
				int guoDongNum = Random.Range(createBoxMin,createBoxMax);

				spawnBoxObject.myNumber = guoDongNum;
				spawnBoxObject.myName = guoDongName[guoDongNum];

				GameClassScript.boxLite[i, j].GetComponent<tk2dSprite>().SetSprite(guoDongName[guoDongNum]);

				if(createBingBox){
					// pro runs from 0.000 to 0.999, so <= 0.2 hits 201 of 1000 values. The Suo
					// roll happens only when the Bing roll missed, which makes it about 0.799 ×
					// 0.201 ≈ 16%.
					float pro = Random.Range(0,1000)/1000f;

					if(pro <= 0.2f){
						spawnBoxObject.isBingGuoDong = true;
					}else{
						if(createSuoBox){
							 pro = Random.Range(0,1000)/1000f;
							
							if(pro <= 0.2f){
								spawnBoxObject.isSuoGuoDong = true;
							}
						}
					}

				}

				createTime++;
			}
		}
	}

	/// <summary>
	/// Sprite names indexed by kind; SpawnBoxObjectScript builds its face sprites by adding
	/// suffixes to the entry stored in myName.
	/// </summary>
	string[] guoDongName = new string[13]{"BlurGuoDong","ZhuGuoDong","WaGuoDong","YeGuoDong","RenGuoDong","ShuGuoDong","LiGuoDong","MoGuoDong","GaiGuoDong","JiongGuoDong","SanYanGuoDong","MaoGuoDong","YeRenGuoDong"};

	/// <summary>
	/// Kind range for CreateBox, max exclusive; GameLevelReference overwrites both for each level.
	/// </summary>
	int createBoxMax = 4;
	int createBoxMin = 0;

	/// <summary>
	/// Reward paid out during settlement, counted down in steps of 200; it is refilled from
	/// allRewardScore afterwards.
	/// </summary>
	int rewardScore = 800;
	int allRewardScore = 800;

	/// <summary>
	/// Once set to true these stay true until level 1 is configured again, since only case 1 sets
	/// them back to false.
	/// </summary>
	bool createBingBox = false;
	bool createSuoBox = false;

	/// <summary>
	/// Sets the kind range and target score and, for some levels, the reward and special-box flags.
	/// Any value a case does not assign keeps the previous level's setting. Levels above 35 match
	/// no case and keep all of level 35's settings, including targetScore.
	/// </summary>
	void GameLevelReference(){
		switch (GameClassScript.gameLevel) {
		// Levels 1 to 19 draw from five kinds and levels 20 to 35 from six.
		case 1:
			createBoxMin = 0;
			createBoxMax = createBoxMin+5;
			allRewardScore = 600;

			createBingBox = false;
			createSuoBox = false;

			GameClassScript.targetScore = 2000;
			break;
		case 2:
			createBoxMin = 0;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 4000;
			break;
		case 3:
			createBoxMin = 1;
			createBoxMax = createBoxMin+5;
			allRewardScore = 1000;
			GameClassScript.targetScore = 6000;
			break;
		case 4:
			createBoxMin = 2;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 8000;
			break;
		case 5:
			createBoxMin = 4;
			createBoxMax = createBoxMin+5;
			allRewardScore = 1600;
			GameClassScript.targetScore = 10000;
			break;
		case 6:
			createBoxMin = 5;
			createBoxMax = createBoxMin+5;
			allRewardScore = 1800;

			createBingBox = true;

			GameClassScript.targetScore = 13000;
			break;
		case 7:
			createBoxMin = 6;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 16000;
			break;
		case 8:
			createBoxMin = 7;
			createBoxMax = createBoxMin+5;
			allRewardScore = 2200;
			GameClassScript.targetScore = 19000;
			break;
		case 9:
			createBoxMin = 8;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 22000;
			break;
		case 10:
			createBoxMin = 0;
			createBoxMax = createBoxMin+5;
			allRewardScore = 2600;

			createSuoBox = true;


			GameClassScript.targetScore = 25000;
			break;
		case 11:
			createBoxMin = 0;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 28000;
			break;
		case 12:
			createBoxMin = 1;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 31000;
			break;
		case 13:
			createBoxMin = 2;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 34000;
			break;
		case 14:
			createBoxMin = 3;
			createBoxMax = createBoxMin+5;
			allRewardScore = 3000;
			GameClassScript.targetScore = 37000;
			break;
		case 15:
			createBoxMin = 4;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 40000;
			break;
		case 16:
			createBoxMin = 5;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 43000;
			break;
		case 17:
			createBoxMin = 6;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 46000;
			break;
		case 18:
			createBoxMin = 7;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 49000;
			break;
		case 19:
			createBoxMin = 8;
			createBoxMax = createBoxMin+5;
			GameClassScript.targetScore = 52000;
			break;
		case 20:
			createBoxMin = 0;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 55000;
			break;
		case 21:
			createBoxMin = 1;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 58000;
			break;
		case 22:
			createBoxMin = 2;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 61000;
			break;
		case 23:
			createBoxMin = 3;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 64000;
			break;
		case 24:
			createBoxMin = 4;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 67000;
			break;
		case 25:
			createBoxMin = 5;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 70000;
			break;
		case 26:
			createBoxMin = 6;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 73000;
			break;
		case 27:
			createBoxMin = 7;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 76000;
			break;
		case 28:
			createBoxMin = 0;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 79000;
			break;
		case 29:
			createBoxMin = 1;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 82000;
			break;
		case 30:
			createBoxMin = 2;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 85000;
			break;
		case 31:
			createBoxMin = 3;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 88000;
			break;
		case 32:
			createBoxMin = 4;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 91000;
			break;
		case 33:
			createBoxMin = 5;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 94000;
			break;
		case 34:
			createBoxMin = 6;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 97000;
			break;
		case 35:
			createBoxMin = 7;
			createBoxMax = createBoxMin+6;
			GameClassScript.targetScore = 100000;
			break;
		}
	}


	void TaskGameCreateReference(){

	}
	
	void DoJudgeBoxEliminate(){
		
	}

}
