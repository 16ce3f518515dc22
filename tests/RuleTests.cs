/*
 * Checks the board rules by calling GameClassScript's static rules directly on a started level
 * that Game.Board has repainted, and uses taps and frames only where a rule runs through them.
 * Cells are (x, y): x is the column from the left and y the row from the bottom, so the last
 * string given to Board is row 0. Props are put into a slot, chosen and applied through UseProp.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on, on the jellies of a started level, repainted.
public class RuleTests
{
	[Fact]
	public void AGroupGathersSameJelliesAndRainbowsButNoLockedOnes()
	{
		// Row 1 is AB and row 0 is AA. From (0, 0) the group is (0, 0), (1, 0) and (0, 1), three
		// jellies, and B at (1, 1) stays unselected.
		Game.Board("AB", "AA");
		GameClassScript.JudgeBoxEliminate(0, 0);
		Assert.True(GameClassScript.haveEliminate);
		Assert.Equal(3, GameClassScript.sameBoxNumber);
		Assert.True(Game.At(1, 0).isSelect);
		Assert.False(Game.At(1, 1).isSelect);

		// A rainbow between two A's links them into a group of 3. A locked neighbour cannot join,
		// which leaves a single jelly and no group.
		Game.Board("A*A");
		GameClassScript.JudgeBoxEliminate(0, 0);
		Assert.Equal(3, GameClassScript.sameBoxNumber);

		Game.Board("AA");
		Game.At(1, 0).isSuoGuoDong = true;
		GameClassScript.JudgeBoxEliminate(0, 0);
		Assert.False(GameClassScript.haveEliminate);

		Game.Board("AB");
		GameClassScript.JudgeBoxEliminate(0, 0);
		Assert.False(GameClassScript.haveEliminate);
	}

	[Fact]
	public void PairsLeftCountIceButNotLocksAndAPopScores()
	{
		Game.Board("AA");
		// A pair counts while at most one side is iced, but a single lock on either side stops it.
		// A rainbow pairs with any colour.
		Game.At(0, 0).isBingGuoDong = Game.At(1, 0).isBingGuoDong = true;
		Assert.False(GameClassScript.HaveSameBox());
		Game.At(1, 0).isBingGuoDong = false;
		Assert.True(GameClassScript.HaveSameBox());
		Game.At(0, 0).isSuoGuoDong = true;
		Assert.False(GameClassScript.HaveSameBox());
		Game.Board("AB");
		Assert.False(GameClassScript.HaveSameBox());
		Game.Board("A*");
		Assert.True(GameClassScript.HaveSameBox());

		Game.Board("AAA");
		GameClassScript.JudgeBoxEliminate(0, 0);
		GameClassScript.EliminateSameObjects(0, 0);
		// Popping three jellies scores 3*3*6 = 54.
		Assert.Equal(3 * 3 * 6, GameClassScript.score);
	}

	[Fact]
	public void JelliesFallAndEmptiedColumnsCloseInTowardTheMiddle()
	{
		Game.Board("C-------", "B-------", "A-------");
		SpawnBoxObjectScript b = Game.At(0, 1), c = Game.At(0, 2);
		// MoveBox treats (0, 0) as vacated: B and C each drop one row, their myBoxLiteY follows,
		// and the top cell empties.
		GameClassScript.MoveBox(0, 0);
		Assert.Same(b, Game.At(0, 0));
		Assert.Same(c, Game.At(0, 1));
		Assert.Equal(0, b.myBoxLiteY);
		Assert.Null(Game.At(0, 2));

		// With only one row, vacating (3, 0) empties column 3, so the columns left of it shift one
		// step right toward the middle and column 0 empties.
		Game.Board("---A----");
		SpawnBoxObjectScript left = Game.At(2, 0);
		GameClassScript.MoveBox(3, 0);
		Assert.Same(left, Game.At(3, 0));
		Assert.Equal(3, left.myBoxLiteX);
		Assert.Null(Game.At(0, 0));

		// Vacating column 4 shifts the columns right of it one step left, and column 7 empties.
		Game.Board("----A---");
		SpawnBoxObjectScript right = Game.At(5, 0), last = Game.At(7, 0);
		GameClassScript.MoveBox(4, 0);
		Assert.Same(right, Game.At(4, 0));
		Assert.Same(last, Game.At(6, 0));
		Assert.Null(Game.At(7, 0));
	}

	[Fact]
	public void IceTakesTwoPopsAndAPopOpensALockedNeighbour()
	{
		Game.Board("A-------");
		SpawnBoxObjectScript ice = Game.At(0, 0);
		ice.isBingGuoDong = true;
		// The first pop only removes the ice and leaves the jelly in place; the second pop
		// deactivates it and the cell no longer holds it.
		GameClassScript.DoEliminateObjects(ice);
		Assert.False(ice.isBingGuoDong);
		Assert.Same(ice, Game.At(0, 0));
		GameClassScript.DoEliminateObjects(ice);
		Assert.False(ice.isActive);
		Assert.NotSame(ice, Game.At(0, 0));

		Game.Board("AAB-----", "--------");
		// Popping the A pair in row 1 unlocks B at (2, 1) beside it. The next board shows the same
		// for a lock above the group's top jelly.
		Game.At(2, 1).isSuoGuoDong = true;
		GameClassScript.JudgeBoxEliminate(0, 1);
		GameClassScript.EliminateSameObjects(0, 1);
		Assert.False(Game.At(2, 1).isSuoGuoDong);

		Game.Board("AB", "A-");
		SpawnBoxObjectScript locked = Game.At(1, 1);
		locked.isSuoGuoDong = true;
		GameClassScript.JudgeBoxEliminate(0, 0);
		GameClassScript.EliminateSameObjects(0, 0);
		Assert.False(locked.isSuoGuoDong);
	}

	[Fact]
	public void SettlementRewardsFewLeftoversRecordsAndGoesOnAtTheTarget()
	{
		// With score 1976, the A pair brings it to 2000, the target. One leftover adds 600 to give
		// 2600, while NO1Score records 2000, the score before that bonus.
		PlayerPrefs.SetInt("NO1Score", 100);
		Game.Board("B", "A", "A");
		GameClassScript.score = 1976;
		Host.Tap(0, 0);
		Host.Tap(0, 0);
		PlayerLoop.Run(2);
		Assert.Equal(2000 + 600, GameClassScript.score);
		Assert.Equal(2000, PlayerPrefs.GetInt("NO1Score"));
		Assert.True(GameClassScript.newRecord);
		Assert.Equal(GameClassScript.GameStatus.waitToNextLevel, GameClassScript.gameStatus);
		// Three seconds later level 2 is being entered with a target of 4000.
		PlayerLoop.Run(3);
		Assert.Equal(2, GameClassScript.gameLevel);
		Assert.Equal(GameClassScript.GameStatus.joingGame, GameClassScript.gameStatus);
		Assert.Equal(4000, GameClassScript.targetScore);

		// Board reloads the level, so the score starts again. Six leftovers earn no bonus, and 24
		// is below both the record and the target, so the game ends.
		Game.Board("B", "C", "B", "C", "B", "C", "A", "A");
		Host.Tap(0, 0);
		Host.Tap(0, 0);
		PlayerLoop.Run(4);
		Assert.Equal(24, GameClassScript.score);
		Assert.False(GameClassScript.newRecord);
		Assert.Equal(GameClassScript.GameStatus.gameOver, GameClassScript.gameStatus);
	}

	[Fact]
	public void AJellyCanBeDraggedNextToAGapOrOnTop()
	{
		Game.StartLevel();
		// (3, 5) is surrounded on all four sides and cannot be dragged, while (3, 11) is in the
		// top row and can. Emptying any one side makes (3, 5) draggable, and each side is put back
		// before the next one is tried.
		Assert.False(GameClassScript.CanDrag(3, 5));
		Assert.True(GameClassScript.CanDrag(3, 11));
		int[,] sides = { { -1, 0 }, { 1, 0 }, { 0, -1 }, { 0, 1 } };
		for (int k = 0; k < 4; k++) {
			SpawnBoxObjectScript side = Game.At(3 + sides[k, 0], 5 + sides[k, 1]);
			GameClassScript.boxLite[3 + sides[k, 0], 5 + sides[k, 1]] = null;
			Assert.True(GameClassScript.CanDrag(3, 5));
			GameClassScript.boxLite[3 + sides[k, 0], 5 + sides[k, 1]] = side;
		}
	}

	[Fact]
	public void SoundsReuseAFreeSourceRestartAndStopTheSelectSoundOnAPop()
	{
		Game.Load("scene01");
		PlayerLoop.Frame();
		MusiceManger m = MusiceManger.musiceManger;
		// Replaying the select sound after 0.2 seconds restarts it on the same source. The pop
		// sound then replaces that clip instead of adding a source, and a different sound adds a
		// second one.
		m.ToPlayMusice(m.selectGuoDong);
		Assert.Same(m.selectGuoDong, m.audioObject.clip);
		PlayerLoop.Run(0.2f);
		m.ToPlayMusice(m.selectGuoDong);
		PlayerLoop.Run(0.2f);
		Assert.True(m.audioObject.isPlaying);
		m.ToPlayMusice(m.guoDongXiao);
		Assert.Same(m.guoDongXiao, m.audioObject.clip);
		Assert.Equal(1, Sources(m));
		m.ToPlayMusice(m.guoDongLuo);
		Assert.Equal(2, Sources(m));
	}

	static int Sources(MusiceManger m)
	{
		// Sources are counted as children of the manager that carry an AudioSource.
		return PlayerLoop.objects.FindAll(o => o.transform.parent == m.transform && o.GetComponent<AudioSource>() != null).Count;
	}

	// Puts a prop into slot 1, chooses it and taps the jelly at X, Y.
	static void UseProp(string prop, int x, int y)
	{
		// A frame runs between writing the slot and clicking it, and the slot must be empty again
		// after the tap.
		GameClassScript.daoJuKuangList[1] = prop;
		PlayerLoop.Frame();
		Host.Do("click DaoJu1");
		Host.Tap(x, y);
		Assert.Equal("DaoJu_Null", GameClassScript.daoJuKuangList[1]);
	}

	[Fact]
	public void AnEmptySlotIsNotChosenSoOneClickChoosesAFullOne()
	{
		Game.StartLevel();
		// Clicking an empty slot chooses nothing, so the next click on a filled slot chooses it at
		// once.
		Host.Do("click DaoJu0");
		Assert.False(GameClassScript.useDaoJuing);
		Assert.Null(GameClassScript.useButton);
		UseProp("SameObjectEliminate", 3, 5);
	}

	[Fact]
	public void BombPopsTheEightAroundFromTheTopDown()
	{
		Game.StartLevel();
		SpawnBoxObjectScript centre = Game.At(3, 5);
		SpawnBoxObjectScript[] around = new SpawnBoxObjectScript[8], above = new SpawnBoxObjectScript[3];
		// This collects the eight cells around (3, 5) and the three cells in row 7 above them.
		for (int i = 0, n = 0; i < 3; i++) {
			above[i] = Game.At(2 + i, 7);
			for (int j = 0; j < 3; j++)
				if (i != 1 || j != 1) around[n++] = Game.At(2 + i, 4 + j);
		}
		// The eight neighbours pop, leaving 96 - 8 = 88. The centre and the jellies above stay
		// active.
		UseProp("BombEliminate", 3, 5);
		Assert.Equal(88, Game.Count());
		Assert.All(around, box => Assert.False(box.isActive));
		Assert.All(above, box => Assert.True(box.isActive));
		Assert.True(centre.isActive);
	}

	[Fact]
	public void LinesPopAColumnOrARow()
	{
		Game.StartLevel();
		SpawnBoxObjectScript top = Game.At(3, 11);
		// A column of 12 pops, leaving 84, and the top jelly is among them.
		UseProp("VerticalEliminate", 3, 5);
		Assert.Equal(84, Game.Count());
		Assert.False(top.isActive);

		Game.StartLevel();
		// A row of 8 pops, leaving 88, and row 11 ends up empty because the jellies above the
		// popped row fall.
		UseProp("HorizontalEliminate", 3, 5);
		Assert.Equal(88, Game.Count());
		for (int i = 0; i < 8; i++) Assert.Null(Game.At(i, 11));
	}

	[Fact]
	public void SameColourPopsAndScoresEveryJellyOfIt()
	{
		Game.Board("A-A-A-A-", "BB------");
		// Tapping one A pops all four, scoring 4*4*6 = 96, and 16 - 4 = 12 jellies remain.
		UseProp("SameObjectEliminate", 2, 1);
		Assert.Equal(4 * 4 * 6, GameClassScript.score);
		Assert.Equal(12, Game.Count());
	}

	[Fact]
	public void RainbowJellyJoinsAnyGroup()
	{
		Game.Board("AB----CC");
		// The prop turns A into a rainbow, which then makes a group of 2 with B next to it.
		UseProp("BianCaiGuoDong", 0, 0);
		Assert.Equal(-1, Game.At(0, 0).myNumber);
		GameClassScript.JudgeBoxEliminate(1, 0);
		Assert.Equal(2, GameClassScript.sameBoxNumber);
	}

	[Fact]
	public void DragTimeRunsFifteenSecondsThenClearsTheSlot()
	{
		Game.StartLevel();
		GameClassScript.daoJuKuangList[1] = "DragGuoDong";
		PlayerLoop.Frame();
		Host.Do("click DaoJu1");
		// This prop is not a tap prop: choosing it leaves useDaoJuing false and starts the
		// 15-second timer instead, which reads "14" after one second.
		Assert.False(GameClassScript.useDaoJuing);
		PlayerLoop.Run(1);
		Assert.Equal("14", Game.Find<UILabel>("TimeText").text);
		// At 15.5 seconds TimeKuangUI has reached zero, hidden TimeText and cleared the slot and
		// useButton.
		PlayerLoop.Run(14.5f);
		Assert.Equal("DaoJu_Null", GameClassScript.daoJuKuangList[1]);
		Assert.Null(GameClassScript.useButton);
		Assert.Null(GameObject.Find("TimeText"));
	}
}
