/*
 * Holds the shared state and rules of a tile-clearing game on an 8 × 12 grid, boxLite, indexed
 * [column, row]. A tap runs JudgeBoxEliminate, which flood-fills orthogonal neighbours with the
 * same myNumber (−1 acting as a wildcard) into sameObjects. EliminateSameObjects then removes
 * them, adds score and sets gameSettlement when HaveSameBox finds no pair left. Each removal drops
 * the boxes above it and closes empty columns toward the middle. The item methods act on the same
 * grid, and the methods that reshape it share one lock.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameClassScript {
	public enum GameMode { Default, Task, JieBang };

	public enum GameStatus { startUI, joingGame, waitStart, gameStart, gameSettlement, waitToNextLevel, gameOver }

	public static GameMode gameMode = GameMode.Default;
	public static string toSceneName = "StartScene";


	public static bool showAD = true;
					 
	/// <summary>
	/// Set to startUI by InitializeGame and to gameSettlement by EliminateSameObjects.
	/// </summary>
	public static GameStatus gameStatus = GameStatus.startUI;

	public static int gameLevel = 1;
	/// <summary>
	/// isStartGame and gameOver gate the per-frame update in GameBarScript; InitializeGame sets
	/// isStartGame false.
	/// </summary>
	public static bool isStartGame = true, gameOver = false, gamePause = false;

	//全局数据
	public static int score, maxScore;
	/// <summary>
	/// Seven slots, each read by EmptyGuoDong, so all must be assigned before it runs.
	/// </summary>
	public static TriggerBoxScript[] triggerBoxList = new TriggerBoxScript[7];


	//目标分数
	public static int targetScore = 1000;
	/// <summary>
	/// Progress toward the next level; GameBarScript reads it every frame and resets it to 0 when
	/// it reaches that level's target.
	/// </summary>
	public static float levelBar = 0;

	public static bool newRecord = false;

	public static SpawnBoxObjectScript selectBox;

	//可消除方块数量
	public static int sameBoxNumber;

	//新的可消除方块
	public static int sameBox = 0;

	public static int fourSameNumber = 0, fiveSameNumber = 0, 
		sixSameNumber = 0, sevenSameNumber = 0;

	/// <summary>
	/// boxLite is allocated from these values at class initialization and again in InitializeGame,
	/// and every bounds check below compares against them.
	/// </summary>
	public static int boxX = 8, boxY = 12;
	public static SpawnBoxObjectScript[,] boxLite = new SpawnBoxObjectScript[boxX, boxY];
	/// <summary>
	/// The current selection: filled by the judge and item methods and emptied by ClearSameObjects
	/// or EliminateSameObjects; entries are kept unique through InSameObject.
	/// </summary>
	public static List<SpawnBoxObjectScript> sameObjects = new List<SpawnBoxObjectScript>();

	/// <summary>
	/// True only when the last judged group had at least two boxes.
	/// </summary>
	public static bool haveEliminate;

	/// <summary>
	/// C# locks are re-entrant on one thread, so EliminateSameObjects reaching MoveBox through
	/// DoEliminateObjects does not block itself.
	/// </summary>
	private static object obj = new object();

	# region 初始化

	/// <summary>
	/// Resets the per-run state: score 0, level 1, empty grid and selection, no item in use and
	/// three empty item slots. maxScore comes from the PlayerPrefs key "NO1Score", which yields 0
	/// when unset.
	/// </summary>
	public static void InitializeGame() {
		gameStatus = GameStatus.startUI;
		score = 0;
		maxScore = PlayerPrefs.GetInt("NO1Score");
		newRecord = false;
		levelBar = 0;
		fourSameNumber = 0;
		fiveSameNumber = 0;
		sixSameNumber = 0;
		sevenSameNumber = 0;
		boxLite = new SpawnBoxObjectScript[boxX, boxY];
		sameObjects.Clear();
		sameObjects = new List<SpawnBoxObjectScript>();
		gameLevel = 1;
		isStartGame = false; gameOver = false;
		useDaoJuing = false;
		useButton = null;
		useDaoJuName = "DaoJu_Null";
		daoJuKuangList = new string[]{"DaoJu_Null", "DaoJu_Null", "DaoJu_Null"};
	}

	#region 判断方块消除
	//判断方块是否可消除
	public static void JudgeBoxEliminate(int i, int j) {
		// An empty cell gives no group. Otherwise the tapped box is listed first, and its
		// neighbours are appended before the expansion loop below.
		if(boxLite[i, j] != null) {
			//如果当前方块不为空：
			//则加入到“已选中的方块”集合中
			sameObjects.Add(boxLite[i, j]);
			
			//判断周围方块：
			//如果周围方块和当前方块相同，则加入到“已选中的方块”集合中
			JudgeBoxSide(i, j);
			
			boxLite[i, j].JudgeEnd = true;
			
			if(sameObjects.Count >= 2) {
				// Whenever an unexpanded box is found, its neighbours are appended and k is reset
				// to 0, so the scan restarts and ends only once every listed box has JudgeEnd set.
				// Example: tap A with matching B above it and C above B. A adds B; the loop
				// expands B and adds C, then restarts, expands C and finds nothing new.
				for(int k = 0; k < sameObjects.Count; k++) {
					//如果集合中方块的周围方块已被判断过，则不再重复判断
					if(!sameObjects[k].JudgeEnd) {
						//集合中的其他方块：
						//如果周围方块和当前方块相同，则加入到“已选中的方块”集合中
						JudgeBoxSide(sameObjects[k].myBoxLiteX, sameObjects[k].myBoxLiteY);
						sameObjects[k].JudgeEnd = true;
						k = 0;
					}
				}
				// Every member records the final group size and is marked selected.
				for(int k = 0; k < sameObjects.Count; k++) {
					sameObjects[k].mySames = sameObjects.Count;
					sameObjects[k].isSelect = true;
				}
				//判断完成，将存在“相同方块”
				haveEliminate = true;
				sameBoxNumber = sameObjects.Count;
			} else {
				//如果选中的方块数少于2，则消除无效
				haveEliminate = false;
			}
		} else {
			haveEliminate = false;
		}
	}
	
	//判断周围方块：
	//如果周围方块和当前方块相同，则加入到“已选中的方块”集合中
	private static void JudgeBoxSide(int i, int j) {
		// Only an existing, unlocked box with mySames below 3 is expanded, and a rainbow box
		// (myNumber −1) goes to CaiGuoDongJudgeBoxSide instead. Otherwise each in-range neighbour
		// joins if it has the same number or is a rainbow, is not yet listed and is not locked.
		if(boxLite[i, j] != null && boxLite[i, j].mySames < 3 && !boxLite[i, j].isSuoGuoDong) {
			//判断是否为彩虹果冻
			if(boxLite[i, j].myNumber == -1) {
				CaiGuoDongJudgeBoxSide(i, j);
				return;
			}

			//判断上面方块
			if(j + 1 < boxY && boxLite[i, j + 1] != null && boxLite[i, j] != null) {
				if(boxLite[i, j].myNumber == boxLite[i, j + 1].myNumber
				   || boxLite[i, j + 1].myNumber == -1) {
					//判断是否已在集合中
					//判断彩虹果冻
					if(!InSameObject(boxLite[i, j + 1]) && !boxLite[i, j + 1].isSuoGuoDong) {
						sameObjects.Add(boxLite[i, j + 1]);
					}
				}
			}
			
			//判断下面方块
			if(j - 1 >= 0 && boxLite[i, j - 1] != null && boxLite[i, j] != null) {
				if(boxLite[i, j].myNumber == boxLite[i, j - 1].myNumber
				   || boxLite[i, j - 1].myNumber == -1) {
					//判断是否已在集合中
					//判断彩虹果冻
					if(!InSameObject(boxLite[i, j - 1]) && !boxLite[i, j - 1].isSuoGuoDong) {
						sameObjects.Add(boxLite[i, j - 1]);
					}
				}
			}
			
			//判断左面方块
			if(i - 1 >= 0 && boxLite[i - 1, j] != null && boxLite[i, j] != null) {
				if(boxLite[i, j].myNumber == boxLite[i - 1, j].myNumber
				   || boxLite[i - 1, j].myNumber == -1) {
					//判断是否已在集合中
					//判断彩虹果冻
					if(!InSameObject(boxLite[i - 1, j]) && !boxLite[i - 1, j].isSuoGuoDong) {
						sameObjects.Add(boxLite[i - 1, j]);
					}
				}
			}
			
			//判断右面方块
			if(i + 1 < boxX && boxLite[i + 1, j] != null && boxLite[i, j] != null) {
				if(boxLite[i, j].myNumber == boxLite[i + 1, j].myNumber
				   || boxLite[i + 1, j].myNumber == -1) {
					//判断是否已在集合中
					//判断彩虹果冻
					if(!InSameObject(boxLite[i + 1, j]) && !boxLite[i + 1, j].isSuoGuoDong) {
						sameObjects.Add(boxLite[i + 1, j]);
					}
				}
			}
			
		}
	}

	#endregion

	#region 是否存在相同方块

	/// <summary>
	/// Returns true at the first box that is neither iced nor locked and has an unlocked orthogonal
	/// neighbour with the same number or a rainbow number. An iced box can still be the neighbour
	/// in such a pair.
	/// </summary>
	public static bool HaveSameBox() {
		for(int i = 0; i < boxX; i++) {
			for(int j = 0; j < boxY; j++) {
				if(boxLite[i, j] != null && !boxLite[i, j].isBingGuoDong && !boxLite[i, j].isSuoGuoDong) {
					if(j + 1 < boxY && boxLite[i, j + 1] != null && (boxLite[i, j].myNumber == boxLite[i, j + 1].myNumber || boxLite[i, j + 1].myNumber == -1) && !boxLite[i, j + 1].isSuoGuoDong) {
						return true;
					}
					if(j - 1 >= 0 && boxLite[i, j - 1] != null && (boxLite[i, j].myNumber == boxLite[i, j - 1].myNumber || boxLite[i, j - 1].myNumber == -1) && !boxLite[i, j - 1].isSuoGuoDong) {
						return true;
					}
					if(i - 1 >= 0 && boxLite[i - 1, j] != null && (boxLite[i, j].myNumber == boxLite[i - 1, j].myNumber || boxLite[i - 1, j].myNumber == -1) && !boxLite[i - 1, j].isSuoGuoDong) {
						return true;
					}
					if(i + 1 < boxX && boxLite[i + 1, j] != null && (boxLite[i, j].myNumber == boxLite[i + 1, j].myNumber || boxLite[i + 1, j].myNumber == -1) && !boxLite[i + 1, j].isSuoGuoDong) {
						return true;
					}
				}
			}
		}

		return false;
	}

	#endregion

	#region 锁定方块的状态

	/// <summary>
	/// Releases any locked box directly above, below, left or right of (i, j); DoEliminateObjects
	/// calls this for each box it removes.
	/// </summary>
	public static void ToUnlockSuoBox(int i, int j) {
		if(boxLite[i, j] != null) {
			if(j + 1 < boxY && boxLite[i, j + 1] != null && boxLite[i, j + 1].isSuoGuoDong) {
				UnlockBox(boxLite[i, j + 1]);
			}
			if(j - 1 >= 0 && boxLite[i, j - 1] != null && boxLite[i, j - 1].isSuoGuoDong) {
				UnlockBox(boxLite[i, j - 1]);
			}
			if(i - 1 >= 0 && boxLite[i - 1, j] != null && boxLite[i - 1, j].isSuoGuoDong) {
				UnlockBox(boxLite[i - 1, j]);
			}
			if(i + 1 < boxX && boxLite[i + 1, j] != null && boxLite[i + 1, j].isSuoGuoDong) {
				UnlockBox(boxLite[i + 1, j]);
			}
		}
	}

	/// <summary>
	/// Clears the lock and selection state, restores the sprite named by myName and plays the lock
	/// sound; the box stays in its cell.
	/// </summary>
	private static void UnlockBox(SpawnBoxObjectScript unlockObject) {
		unlockObject.isSuoGuoDong = false;
		unlockObject.isSelect = false;
		unlockObject.mySames = 1;
		unlockObject.JudgeEnd = false;
		unlockObject.myTk2d.SetSprite(unlockObject.myName);
		//播放音乐
		MusiceManger.PlayMusice(MusiceManger.boxSuo);
	}

	#endregion

	#region 彩虹果冻选中周围相同方块

	/// <summary>
	/// A rainbow box takes its colour from the first non-rainbow box in sameObjects. If there is
	/// none, the value stays −1 and only other rainbows match. Neighbours here are checked for
	/// existence, colour and membership only, not for the locked flag.
	/// </summary>
	private static void CaiGuoDongJudgeBoxSide(int i, int j) {
		int CaiGuoDongNumber = -1;
		for(int k = 0; k < sameObjects.Count; k++) {
			if(sameObjects[k].myNumber != -1) {
				CaiGuoDongNumber = sameObjects[k].myNumber;
				break;
			}
		}
		
		//判断上面方块
		if(j + 1 < boxY && boxLite[i, j + 1] != null) {
			if(boxLite[i, j + 1].myNumber == CaiGuoDongNumber
			   || boxLite[i, j + 1].myNumber == -1) {
				//判断是否已在集合中
				if(!InSameObject(boxLite[i, j + 1])) {
					sameObjects.Add(boxLite[i, j + 1]);
				}
			}
		}
		
		//判断下面方块
		if(j - 1 >= 0 && boxLite[i, j - 1] != null) {
			if(boxLite[i, j - 1].myNumber == CaiGuoDongNumber
			   || boxLite[i, j - 1].myNumber == -1) {
				//判断是否已在集合中
				if(!InSameObject(boxLite[i, j - 1])) {
					sameObjects.Add(boxLite[i, j - 1]);
				}
			}
		}
		
		//判断左面方框
		if(i - 1 >= 0 && boxLite[i - 1, j] != null) {
			if(boxLite[i - 1, j].myNumber == CaiGuoDongNumber
			   || boxLite[i - 1, j].myNumber == -1) {
				//判断是否已在集合中
				if(!InSameObject(boxLite[i - 1, j])) {
					sameObjects.Add(boxLite[i - 1, j]);
				}
			}
		}
		
		//判断右面方框
		if(i + 1 < boxX && boxLite[i + 1, j] != null) {
			if(boxLite[i + 1, j].myNumber == CaiGuoDongNumber
			   || boxLite[i + 1, j].myNumber == -1) {
				//判断是否已在集合中
				if(!InSameObject(boxLite[i + 1, j])) {
					sameObjects.Add(boxLite[i + 1, j]);
				}
			}
		}
	}

	#endregion
	

	/// <summary>
	/// Scans every entry of the selection, so the cost grows with its size.
	/// </summary>
	private static bool InSameObject(SpawnBoxObjectScript box) {
		bool have = false;
		for(int i = 0; i < sameObjects.Count; i++) {
			if(sameObjects[i] == box) {
				have = true;
			}
		}
		return have;
	}

	//増加分数
	private static void JiaScore(int count) {
		// Score grows with the square of the group size: 5 boxes give 5 × 5 × 6 = 150 with
		// scoreBeiShu at 6, while two groups of 3 give only 108.
		score += count*count*scoreBeiShu;
	}

	//移动方块
	public static void MoveBox(int nowBoxX, int nowBoxY) {
		// First pass: from row nowBoxY up, each box's myBoxLiteY drops by one and its cell takes
		// the box above, leaving the top row empty. Second pass: each column with an empty bottom
		// cell is closed. Past index 3, the columns to its right slide left; otherwise those to
		// its left slide right. myBoxLiteX is updated along the way. Example: if column 2 empties,
		// column 1 moves into 2, then column 0 into 1.
		lock(obj) {
			//先修改纵向方块
			for(int j = nowBoxY; j < boxY; j++) {
				if(boxLite[nowBoxX, j] != null) {
					//修改方块状态
					//方块新坐标 == 方块原坐标 - 1
					boxLite[nowBoxX, j].myBoxLiteY = boxLite[nowBoxX, j].myBoxLiteY - 1;		
					if(j+1 < boxY) {
						//如果上面有方块：
						if(boxLite[nowBoxX, j + 1] != null) {
							boxLite[nowBoxX, j] = boxLite[nowBoxX, j + 1];
						} else {
							boxLite[nowBoxX, j] = null;
						}
					} else {
						//顶端方块
						boxLite[nowBoxX, j] = null;
					}
				}
			}
			for(int i = 0; i < boxX; i++) {
				if(boxLite[i, 0] == null) {
					if(i > 3) {
						for(int m = i + 1; m < boxX; m++) {
							for(int n = 0; n < boxY; n++) {
								if(boxLite[m, n] != null) {
									boxLite[m, n].myBoxLiteX--;
									boxLite[m - 1, n] = boxLite[m, n];
									boxLite[m, n] = null;
								}
							}
						}
					} else {
						for(int m = i - 1; m >= 0; m--) {
							for(int n = 0; n < boxY; n++) {
								if(boxLite[m, n] != null) {
									boxLite[m, n].myBoxLiteX++;
									boxLite[m + 1, n] = boxLite[m, n];
									boxLite[m, n] = null;
								}
							}
						}
					}
				}
			}
		}
	}

	#endregion

		#region 消除方块
	//清除选中方块（未消除）
	public static void ClearSameObjects() {
		// Undoes a selection that is not eliminated. Each box returns to mySames 1, unselected and
		// unjudged, with its normal sprite, and the emptied list sets sameBoxNumber to 0.
		for (int i = 0; i < sameObjects.Count; i++) {
			sameObjects[i].mySames = 1;
			sameObjects[i].isSelect = false;
			sameObjects[i].JudgeEnd = false;
			sameObjects[i].myTk2d.SetSprite(sameObjects[i].myName);
		}
		sameObjects.Clear();
		sameBoxNumber = sameObjects.Count;
	}
	
	//消除选中方块
	public static void EliminateSameObjects(int x, int y) {
		lock(obj) {
			// Removing from the highest row down matters. A removal shifts only the boxes at or
			// above it, so the lower boxes still waiting keep valid coordinates. Example: with
			// boxes at rows 4 and 2 of one column, removing row 4 first leaves row 2 in place.
			sameObjects.Sort((a, b) => b.myBoxLiteY.CompareTo(a.myBoxLiteY));
			for(int i = 0; i < sameObjects.Count; i++) {
				DoEliminateObjects(sameObjects[i]);
			}
			
			JiaScore(sameObjects.Count);

			// Groups of 7 or more show the combo and add a random item to a free slot.
			if(sameObjects.Count >= 7) {
				fuDongUI.Combo(sameObjects.Count);
				GetDaoJu();
			}
			
			sameObjects.Clear();
			sameBoxNumber = sameObjects.Count;
			
			// Checked after the selection is cleared, on the grid as left by all removals.
			if(!HaveSameBox()) {
				gameStatus = GameStatus.gameSettlement;
			}
		}
	}
	
	//对选中方块进行消除
	public static void DoEliminateObjects(SpawnBoxObjectScript boxObject) {
		// Locked neighbours are released first. An iced box is not removed: it loses its ice and
		// selection state, gets the sprite named by myName, plays the ice sound and stays in its
		// cell. Any other box leaves the grid through MoveBox. It is then marked inactive, pulled
		// forward to z −3 at double size and flagged for its eliminate animation.
		ToUnlockSuoBox(boxObject.myBoxLiteX, boxObject.myBoxLiteY);

		if(boxObject.isBingGuoDong) {
			//判断冰果冻
			boxObject.isBingGuoDong = false;
			boxObject.isSelect = false;
			boxObject.mySames = 1;
			boxObject.JudgeEnd = false;
			boxObject.myTk2d.SetSprite(boxObject.myName);
			//播放音乐
			MusiceManger.PlayMusice(MusiceManger.boxBing);
		} else {
			MoveBox(boxObject.myBoxLiteX, boxObject.myBoxLiteY);
			
			boxObject.isActive = false;
			boxObject.transform.localPosition = new Vector3(boxObject.myTransform.localPosition.x, boxObject.myTransform.localPosition.y, -3);
			boxObject.transform.localScale = new Vector3(2, 2, 1);
			boxObject.playEliminateAnimation = true;
		}
	}

	#endregion

	#region 判断方块是否可移动

	//判断方块是否可移动
	//便于拖动效果
	public static bool CanDrag(int x, int y) {
		// True when any orthogonal neighbour cell is empty, or when the box is in the top row (y
		// equal to boxY − 1).
		if(x - 1 >= 0 && boxLite[x - 1, y] == null) return true;
		if(x + 1 < boxX && boxLite[x + 1, y] == null) return true;
		if(y - 1 >= 0 && boxLite[x, y - 1] == null) return true;
		if(y + 1 < boxY && boxLite[x, y + 1] == null) return true;
		if(y == boxY - 1) return true;		
		return false;
	}

	#endregion
	
	#region 道具效果

	//判断所有发生区是否为空
	public static bool EmptyGuoDong() {
		// True only when every trigger box has myPositionY 0.
		int emptyCount = 0;
		for(int i = 0; i < triggerBoxList.Length; i++) {
			if(triggerBoxList[i].myPositionY == 0) {
				emptyCount++;
			}
		}
		return emptyCount == triggerBoxList.Length;
	}

	public static string useDaoJuName;
	public static string[] daoJuList = {"BombEliminate", "VerticalEliminate", 
									"HorizontalEliminate", "SameObjectEliminate",
									"BianCaiGuoDong", "DragGuoDong"};
	public static bool useDaoJuing = false;

	//增加道具框内道具
	public static void GetDaoJu() {
		lock(obj) {
			//有道具
			int rndChance = Random.Range(0, 100);
			// Random.Range with integer bounds excludes the upper bound, so rndChance runs 0–99
			// and the index covers all six item names.
			string rndDaoJu = daoJuList[Random.Range(0, daoJuList.Length)];		
			if(rndChance < 100) {
				// The item fills the first empty slot; when all three are taken, nothing is added.
				for(int j = 0; j < daoJuKuangList.Length; j++) {
					if(daoJuKuangList[j] == "DaoJu_Null") {
						daoJuKuangList[j] = rndDaoJu;
						return;
					}
				}
			}
		}
	}

	//清除道具框内道具
	public static void ClearUseButton() {
		// Requires useButton to be set, since its myDaoJuNumber picks the slot to empty.
		daoJuKuangList[useButton.myDaoJuNumber] = "DaoJu_Null";

		useDaoJuName = "DaoJu_Null";
		useDaoJuing = false;
		useButton = null;
	}

	//炸弹效果
	//消除3*3区域方块
	public static void BombEliminate(int x, int y) {
		// Eliminates the eight cells around (x, y), skipping any already in sameObjects; the
		// centre is not removed here. Within each column, cells go top to bottom, so each removal
		// shifts only cells already handled.
		lock(obj) {
			if(x - 1 >= 0) {
				if(y + 1 < boxY && boxLite[x - 1, y + 1] != null) {
					if(!InSameObject(boxLite[x - 1, y + 1])) {
						DoEliminateObjects(boxLite[x - 1, y + 1]);
					}
				}
				if(boxLite[x - 1, y] != null) {
					if(!InSameObject(boxLite[x - 1, y])) {
						DoEliminateObjects(boxLite[x - 1, y]);
					}
				}
				if(y - 1 >= 0 && boxLite[x - 1, y - 1] != null) {
					if(!InSameObject(boxLite[x - 1, y - 1])) {
						DoEliminateObjects(boxLite[x - 1, y - 1]);
					}
				}
			}
			if(x + 1 < boxX) {
				if(y + 1 < boxY && boxLite[x + 1, y + 1] != null) {
					if(!InSameObject(boxLite[x + 1, y + 1])) {
						DoEliminateObjects(boxLite[x + 1, y + 1]);
					}
				}
				if(boxLite[x + 1, y] != null) {
					if(!InSameObject(boxLite[x + 1, y])) {
						DoEliminateObjects(boxLite[x + 1, y]);
					}
				}
				if(y - 1 >= 0 && boxLite[x + 1, y - 1] != null) {
					if(!InSameObject(boxLite[x + 1, y - 1])) {
						DoEliminateObjects(boxLite[x + 1, y - 1]);
					}
				}
			}
			if(y + 1 < boxY && boxLite[x, y + 1] != null) {
				if(!InSameObject(boxLite[x, y + 1])) {
					DoEliminateObjects(boxLite[x, y + 1]);
				}
			}
			if(y - 1 >= 0 && boxLite[x, y - 1] != null) {
				if(!InSameObject(boxLite[x, y - 1])) {
					DoEliminateObjects(boxLite[x, y - 1]);
				}
			}
			//道具特效
			GameObject particle = Object.Instantiate(Resources.Load("Particle/BombEliminateParticle", typeof(GameObject))) as GameObject;
			// With no parent set, the effect lands at world (x, y), in front at z −10.
			particle.transform.localPosition = new Vector3(x, y, -10);
		}
	}

	//垂直消除效果
	public static void VerticalEliminate(int x, int y) {
		lock(obj) {
			// Lock and ice flags are cleared first, so each box in column x is removed outright
			// rather than just losing its ice. Working from the top row down keeps removals from
			// shifting cells not yet visited.
			for(int j = boxY - 1; j >= 0; j--) {
				if(boxLite[x, j] != null) {
					if(boxLite[x, j].isSuoGuoDong) {
						boxLite[x, j].isSuoGuoDong = false;
					}
					if(boxLite[x, j].isBingGuoDong) {
						boxLite[x, j].isBingGuoDong = false;
					}
					if(!InSameObject(boxLite[x, j])) {
						DoEliminateObjects(boxLite[x, j]);
					}
				}
			}
			//道具特效
			GameObject particle = Object.Instantiate(Resources.Load("Particle/VerticalAndHorizontalParticle", typeof(GameObject))) as GameObject;
			particle.GetComponent<VerticalAndHorizontalParticle>().scale = boxY;
			// Centres the effect on the column: with boxY 12, integer division gives 6, minus 0.5
			// is 5.5. The effect is turned 90° relative to the row version.
			particle.transform.position = new Vector3(x, boxY / 2 - 0.5f, -3);
			particle.transform.localEulerAngles = new Vector3(0, 0, 90);
		}
	}

	//水平消除效果
	public static void HorizontalEliminate(int x, int y) {
		lock(obj) {
			// Same approach for row y; each removal shifts only its own column, so the rest of the
			// row keeps its place.
			for(int i = 0; i < boxX; i++) {
				if(boxLite[i, y] != null) {
					if(boxLite[i, y].isSuoGuoDong) {
						boxLite[i, y].isSuoGuoDong = false;
					}
					if(boxLite[i, y].isBingGuoDong) {
						boxLite[i, y].isBingGuoDong = false;
					}
					if(!InSameObject(boxLite[i, y])) {
						DoEliminateObjects(boxLite[i, y]);
					}
				}
			}
			//道具特效
			GameObject particle = Object.Instantiate(Resources.Load("Particle/VerticalAndHorizontalParticle", typeof(GameObject))) as GameObject;
			particle.GetComponent<VerticalAndHorizontalParticle>().scale = boxX;
			// With boxX 8, the centre is 8 / 2 − 0.5 = 3.5.
			particle.transform.position = new Vector3(boxX / 2 - 0.5f, y, -3);
		}
	}

	//相同方块消除效果
	public static void SameObjectEliminate(int x, int y) {
		// Removes nothing itself: every box sharing the number at (x, y) is only added to
		// sameObjects. Each match gets an effect, but only the one at (x, y) keeps its sound. If
		// (x, y) is a rainbow, only rainbows match.
		lock(obj) {
			for(int i = 0; i < boxX; i++) {
				for(int j = 0; j < boxY; j++) {
					if(boxLite[i, j] != null) {
						if(boxLite[i, j].myNumber == boxLite[x, y].myNumber) {
							EliminateGuoDongObject(i, j);
							//增加鼓励动画特效
							if(i == x && j == y) {
								GameObject particle = Object.Instantiate(Resources.Load("Particle/BianCaiGuoDongParticle", typeof(GameObject))) as GameObject;
								particle.transform.parent = boxLite[x, y].transform.parent;
								particle.transform.localPosition = new Vector3(i - 3, j, -1);
							} else {
								GameObject particle = Object.Instantiate(Resources.Load("Particle/BianCaiGuoDongParticle", typeof(GameObject))) as GameObject;
								particle.transform.parent = boxLite[x, y].transform.parent;
								particle.transform.localPosition = new Vector3(i - 3, j, -1);
								particle.GetComponent<AudioSource>().enabled = false;
							}
						}
					}
				}
			}
		}
	}

	//变成彩果冻效果
	public static void BianCaiGuoDong(int x, int y) {
		// Setting the number to −1 makes every matching check treat the box as a wildcard.
		boxLite[x, y].GetComponent<tk2dSprite>().SetSprite("CaiGuoDong");
		boxLite[x, y].myNumber = -1;
		//增加特效
		GameObject particle = Object.Instantiate(Resources.Load("Particle/BianCaiGuoDongParticle", typeof(GameObject))) as GameObject;
		particle.transform.parent = boxLite[x, y].transform.parent;
		particle.transform.localPosition = new Vector3(x - 3, y, -1);
	}

	//清除拖动果冻效果
	private static void EliminateGuoDongObject(int x, int y) {
		// Adds the box once, ignoring repeats.
		if(!InSameObject(boxLite[x, y])) {
			sameObjects.Add(boxLite[x, y]);
		}
	}


	#endregion

	public static DaoJuButton useButton;
	public static FuDongUI fuDongUI;
	/// <summary>
	/// Three item slots; "DaoJu_Null" marks an empty one, which GetDaoJu and ClearUseButton rely
	/// on.
	/// </summary>
	public static string[] daoJuKuangList = new string[3]{"DaoJu_Null", "DaoJu_Null", "DaoJu_Null"};
	public static int scoreBeiShu = 6;

}
