/*
 * Xunit tests that drive the game's scenes and read their state through static singletons. Each
 * test builds a fresh run with Load, which sends console output into the test's own log, seeds
 * PlayerPrefs and the colour index, loads the main scene and runs it for a given time. The test
 * then calls game methods directly or runs more time, and checks positions, page states, animator
 * states and logged text. Expected values are written as literals, so a changed layout or rule
 * constant shows up as a single failed assertion.
 */
using System.IO;
using System.Linq;
using RenriTia.ObjectPool;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using State = GameStateManager.GamseState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job through the start's scenes, then the rules they rest on; each test sets the statics it reads.
public class JobTests
{
	/// <summary>
	/// Collects everything the game writes to the console. xUnit makes a new instance for each
	/// test, so each log holds only its own test's output.
	/// </summary>
	StringWriter log = new StringWriter();

	/// <summary>
	/// Looked up on every access, because each Load reloads the scene and replaces the objects
	/// found by the last lookup.
	/// </summary>
	static LineControl Lines => Object.FindObjectOfType<LineControl>();
	static ScoreRank Score => ScoreRank.instance;
	static ObjetManager Objects => ObjetManager.instance;
	static State Now => GameStateManager.instance.nowGameState;
	static bool Clickable => Objects.Ball.GetComponent<BallControl>().IsClickAble;
	static ColorInfo Colour(int i) => ColorManager.instance.ColorList[i];
	/// <summary>
	/// Checks layer 0 only, the layer every animator assertion here relies on.
	/// </summary>
	static bool Plays(Animator animator, string state) => animator.GetCurrentAnimatorStateInfo(0).IsName(state);
	static Color ColorOf(GameObject block, string part) => block.transform.FindChild(part).GetComponent<SpriteRenderer>().color;

	// From the menu, and into the game unless menu is set.
	void Load(float seconds = 1, int money = 0, int best = 0, bool menu = false)
	{
		// Redirected on every Load, so a second Load in the same test still writes to this test's
		// log.
		System.Console.SetOut(log);
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetInt("BestScore", best);
		// Fixes the colour index at 3, which is why the colour assertions compare against
		// Colour(3).
		ColorManager.NowColor = 3;
		// Cleared before each load so a quit check sees only a quit from the current test.
		Application.hasQuit = false;
		// Registration comes before LoadScene because LoadScene looks the scene up by name.
		Scenes.Register();
		SceneManager.LoadScene("0_Main");
		// With menu set, the run stops on the main page. Otherwise a game is started before any
		// time passes.
		if (!menu)
			MainGameManager.instance.NewGame();
		Scenes.Run(seconds);
	}

	static void Escape()
	{
		Input.Press(KeyCode.Escape);
		// The key press needs a short run afterwards so the scene can act on it before the test
		// reads the state.
		Scenes.Run(0.05f);
	}

	[Fact]
	public void MainMenu()
	{
		Load(0.1f, menu: true);
		Assert.True(Plays(MainGameManager.instance.settingAnim, "Setting_CloseIdle"));
		Assert.Equal(State.mainPage, Now);
		MainGameManager.instance.OpenCollection();
		Assert.Equal(State.collectionPage, Now);
		// Opening the collection leaves the main scene, so its manager no longer exists.
		Assert.Null(Object.FindObjectOfType<MainGameManager>());
		Load(0);
		Assert.Equal(State.gamePage, Now);
		Load(0, menu: true);
		MainGameManager.instance.QuitAllGame();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void BackKeyActsByState()
	{
		Load();
		Escape();
		Assert.True(PausePage.instance.pausepage.activeSelf);
		PausePage.instance.ClosePausePage();
		ContinuePage.instance.OpenCTPage();
		Escape();
		Assert.Equal(State.gameOver, Now);
		Escape();
		Assert.True(Plays(PausePage.instance.PausePageAnim, "End"));
		NewCollectionPage.instance.OpenNewCollection();
		Escape();
		Assert.Equal(State.gameOver, Now);
		Load(0.1f, menu: true);
		Escape();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void RowsStart()
	{
		Load(1 / 60f);
		// After one frame, row 0 is still 4.68 above its resting height of 6.901, which is three
		// row spacings of 1.56.
		Assert.Equal(11.581f, Lines.LineList[0].transform.position.y, 3);
		Scenes.Run(0.3f);
		Assert.False(Clickable);
		Scenes.Run(0.5f);
		Assert.True(Clickable);
		Assert.Equal(8, Score.Rank);
		for (int i = 0; i < 8; i++)
		{
			// Rows rest 1.56 apart from 6.901, so row 7 sits at 6.901 + 7 × 1.56 = 17.821.
			Assert.Equal(6.901f + 1.56f * i, Lines.LineList[i].transform.position.y, 3);
			Assert.Equal(Lines.transform, Lines.LineList[i].transform.parent);
		}
		Assert.Equal(Colour(3).color_L, ColorOf(Lines.LineList[0].GetComponent<BlockControl>().BlockLine[0], "Foreward"));
	}

	[Fact]
	public void RowClearedMovesAboveTheTop()
	{
		Load();
		GameObject bottom = Lines.LineList[0];
		bottom.GetComponent<BlockControl>().BlockLine[1].SetActive(false);
		Lines.destroyLine();
		Assert.True(bottom.GetComponent<BlockControl>().BlockLine[1].activeSelf);
		Assert.Same(bottom, Lines.LineList[7]);
		// The cleared bottom row is reused as the new top row, one spacing above row 6, and the
		// rank goes up by one.
		Assert.Equal(Lines.LineList[6].transform.position.y + 1.56f, bottom.transform.position.y, 3);
		Assert.Equal(9, Score.Rank);
	}

	/// <summary>
	/// The data expects a step of 0.5 at speed 1, a step of 0.25 at 3.5, and a cap of 4 once the
	/// speed is past it.
	/// </summary>
	[Theory]
	[InlineData(1, 1.5f)]
	[InlineData(3.5f, 3.75f)]
	[InlineData(4.1f, 4)]
	public void LineSpeedStepsAndCaps(float speed, float expected)
	{
		Load(0.1f);
		Lines.LineSpeed = speed;
		Lines.destroyLine();
		Assert.Equal(expected, Lines.LineSpeed, 3);
	}

	[Fact]
	public void RowsDown()
	{
		Load();
		Lines.DownLine();
		Scenes.Run(1);
		// One DownLine moves row 0 down one spacing, from 6.901 to 5.341.
		Assert.Equal(6.901f - 1.56f, Lines.LineList[0].transform.position.y, 3);
	}

	[Fact]
	public void PerfectFiresOnceAfterTheStartAndAgainAfterItsSlide()
	{
		Load();
		Assert.Equal(0, Score.Score);
		Score.BonusBarHP = 160;
		for (int i = 0; i < 3; i++)
			Lines.destroyLine();
		Scenes.Run(0.1f);
		// Three clears with a bonus bar of 160 score exactly 200, and the ball and HP drain stay
		// locked while "Perfect" plays.
		Assert.Equal(200, Score.Score);
		Assert.False(Clickable || Score.isHPCanDown);
		Assert.Equal(Colour(3).color_L, Objects.Ball.GetComponent<SpriteRenderer>().color);
		Assert.True(Plays(Objects.GameManager.GetComponent<UIManager>().PerfectAnim, "Perfect"));
		Assert.Contains("perfect_perfect_perfect", log.ToString());
		Assert.Contains("Sound: Perfect", log.ToString());
		// During the 1.3 s that follow, the score stays at 200, so the perfect bonus does not fire
		// again mid-slide.
		Scenes.Run(1.3f);
		Assert.Equal(200, Score.Score);
		Scenes.Run(1);
		Assert.True(Clickable && Score.isHPCanDown);
		Assert.Equal(6.901f, Lines.LineList[0].transform.position.y, 3);
		for (int i = 0; i < 3; i++)
			Lines.destroyLine();
		Scenes.Run(0.1f);
		Assert.True(Score.Score > 200);
	}

	[Fact]
	public void AimGuideBouncesOnlyOffSideWalls()
	{
		Load(0.1f);
		GameObject ball = Objects.Ball;
		LineRenderer target = ball.GetComponent<LineRenderer>(), drag = Objects.JointPoint.GetComponent<LineRenderer>();
		ball.transform.position = new Vector3(-1, -5);
		Scenes.Run(0.05f);
		// The three guide points and the drag end, joined as text, cover the bounce off a side
		// wall and the point where the guide stops at the top.
		Assert.Equal("(0, -3, 0) (3, 3, 0) (-2.4, 13.8, 0) (-1, -5, 0)", string.Join(" ", Enumerable.Range(0, target.positionCount).Select(target.GetPosition)) + " " + drag.GetPosition(1));
		Assert.Equal(Colour(3).color_L, Objects.JointPoint.GetComponent<SpriteRenderer>().color);
		ball.transform.position = new Vector3(0, -4);
		Scenes.Run(0.05f);
		// From (0, -4) the aim goes straight up, so the guide has only two points and no bounce.
		Assert.Equal(2, target.positionCount);
		foreach (float x in new[] { -0.5f, 0 })
		{
			ball.transform.position = new Vector3(x, 0);
			Scenes.Run(0.05f);
			// At y 0 the last two guide points coincide, which gives a zero-length final segment.
			Assert.Equal(target.GetPosition(target.positionCount - 2), target.GetPosition(target.positionCount - 1));
		}
		ball.GetComponent<GuideLineControl>().SetDragLine(false);
		Assert.False(drag.enabled);
	}

	[Fact]
	public void ScoreAndBonusBar()
	{
		Load(0.1f);
		Score.Score = 500;
		Score.BonusBarHP = 250;
		Score.BonusMult = 3;
		Score.PlusBonusHP(2);
		Scenes.Run(1 / 60f);
		Assert.Equal((500, 3), (Score.BestScore, Score.BonusMult));
		// The bonus of 2 raises HP from 250 to 260. One 1/60 s frame then drains 5/60, a rate of 5
		// per second. The UI value sits 200 below HP.
		Assert.Equal(260 - 5 / 60f, Score.BonusBarHP, 3);
		Assert.Equal(60 - 5 / 60f, Score.BonusBarHPUI, 3);
		Score.BonusBarHP = 0.01f;
		Scenes.Run(1 / 60f);
		// A remainder smaller than one frame's drain is clamped to 0, not left negative.
		Assert.Equal(0, Score.BonusBarHP);
	}

	[Theory]
	[InlineData(100, 1000, 1000, false)]
	[InlineData(2000, 1000, 2000, true)]
	public void SaveBestKeepsAnUnbeatenBest(int score, int best, int saved, bool achievement)
	{
		Load(0.1f, best: best);
		Score.Score = score;
		Scenes.Run(1 / 60f);
		Score.SaveBest();
		Assert.Equal(saved, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(achievement, log.ToString().Contains("score achievement"));
		Assert.Contains("leaderboard score " + score, log.ToString());
	}

	[Theory]
	[InlineData(0, true, 100, "the_great_gatsby")]
	[InlineData(1500, false, 500, "")]
	public void Coins(int saved, bool add, int money, string reported)
	{
		Load(0.1f, saved);
		// The "n0" format adds group separators, so 1500 is shown as "1,500".
		Assert.Equal(saved.ToString("n0"), MoneyManager.instance.MoneyBarText.text);
		if (add)
			MoneyManager.instance.AddMoney();
		else
			MoneyManager.instance.subtractMoney();
		Assert.Equal((money, money.ToString("n0")), (PlayerPrefs.GetInt("money"), MoneyManager.instance.MoneyBarText.text));
		Assert.Contains(reported, log.ToString());
		MoneyManager.instance.SetContinueCost();
		Assert.Equal(2000, MoneyManager.instance.ContinueCost);
	}

	[Fact]
	public void ContinuePageShowsANegativeRemainderAndYesPays()
	{
		Load(1, 300);
		ContinuePage page = ContinuePage.instance;
		page.OpenCTPage();
		// A cost of 1,000 against 300 coins shows a remainder of -700.
		Assert.Equal("1,000 300 -700", page.CT_PayText.text + " " + page.nowMoney.text + " " + page.leftMoney.text);
		Assert.Equal(State.ContinuePage, Now);
		Assert.Contains("Sound: Select", log.ToString());
		// Locked first, so that the Clickable check below proves Yes unlocks the ball.
		Objects.Ball.GetComponent<BallControl>().IsClickAble = false;
		page.Yes();
		// After paying, money stands at 0, not at a negative amount, and the next continue costs
		// double, 2000.
		Assert.Equal((0, 2000, true), (MoneyManager.instance.money, MoneyManager.instance.ContinueCost, Clickable));
		Assert.True(Plays(page.continuePage.GetComponent<Animator>(), "CollectionPage_Off"));
		Assert.Equal(State.gamePage, Now);
	}

	[Fact]
	public void PausePageOpensAndCloses()
	{
		Load(0.1f);
		PausePage page = PausePage.instance;
		Assert.False(page.pausepage.activeSelf || page.Settings.activeSelf);
		page.OpenPausePage();
		Assert.True(page.pausepage.activeSelf && page.Settings.activeSelf && !page.PauseButton.interactable);
		page.ClosePausePage();
		Assert.True(Plays(page.PausePageAnim, "End") && Plays(page.SettingsAnim, "Setting_Off") && page.PauseButton.interactable);
	}

	[Fact]
	public void NewBlocksPage()
	{
		Load(0.1f);
		NewCollectionPage page = NewCollectionPage.instance;
		page.OpenNewCollection();
		Assert.Equal("1 / 3 Colour 2", page.pageCount.text + " " + page.blockname.text);
		Assert.Same(FaceList.instance.NomalFace[2], page.face.sprite);
		Assert.True(page.buttonRight.activeSelf && !page.buttonLeft.activeSelf);
		page.NextPage();
		Assert.Equal("2 / 3 Colour 2", page.pageCount.text + " " + page.blockname.text);
		Scenes.Run(0.5f);
		Assert.Equal("Colour 5", page.blockname.text);
		Assert.True(page.buttonRight.activeSelf && page.buttonLeft.activeSelf);
		page.NextPage();
		Assert.True(!page.buttonRight.activeSelf && page.buttonLeft.activeSelf);
		page.CloseNewCollection();
		Assert.Equal(State.gameOver, Now);
		// Emptying the list covers the no-blocks case: "0 / 0" with both arrows hidden.
		Block_Collection.instance.newBlockList.Clear();
		page.OpenNewCollection();
		Assert.Equal(("0 / 0", true, false, false), (page.pageCount.text, page.NoBlock.activeSelf, page.buttonLeft.activeSelf, page.buttonRight.activeSelf));
	}

	[Fact]
	public void ScoreTextShowsAndGoesBackToItsPool()
	{
		Load(0.1f);
		ScorePool pool = Objects.ScoreEffectPool.GetComponent<ScorePool>();
		for (int i = 0; i < 4; i++)
			Object.FindObjectOfType<MakeScoreEffect>().MakeScore(new Vector3(1, 2), 50);
		// Only texts parented to the pool count. There are four, one for each MakeScore call.
		Text[] texts = Object.FindObjectsOfType<Text>().Where(t => t.transform.parent == pool.transform).ToArray();
		// Each text is placed at the camera's screen point for the world position (1, 2).
		Assert.Equal((4, "+50 ", Colour(3).color_D, pool.camera.WorldToScreenPoint(new Vector3(1, 2))), (texts.Length, texts[0].text, texts[0].color, texts[0].transform.position));
		Scenes.Run(1.1f);
		Assert.All(texts, t => Assert.False(t.gameObject.activeSelf));
	}

	[Fact]
	public void ScoreSpriteFadesIntoTheObjectPool()
	{
		Load(0.1f);
		ScoreEffect effect = Object.FindObjectOfType<ScoreEffect>();
		SpriteRenderer sprite = effect.GetComponent<SpriteRenderer>();
		effect.ScoreImageNum = 4;
		effect.EffectStart();
		Assert.Same(effect.ScoreImage[4], sprite.sprite);
		Assert.Equal(Colour(3).color_L, sprite.color);
		Scenes.Run(0.55f);
		// After 0.55 s the effect is inactive, its alpha is back to 1, no iTween components
		// remain, and it is parented under the pool.
		Assert.Equal((false, 1f, 0, Object.FindObjectOfType<ObjectPool>().transform), (effect.gameObject.activeSelf, sprite.color.a, effect.gameObject.GetComponents<iTween>().Length, effect.transform.parent));
		Assert.InRange(effect.transform.position.y, 1.7f, 1.8f);
		// With the pool component gone, the singleton lookup returns null and logs a warning.
		Object.Destroy(Object.FindObjectOfType<ObjectPool>());
		Assert.Null(Singleton<ObjectPool>.Instance);
		Assert.Contains("There's no active", log.ToString());
	}

	[Theory]
	[InlineData(0, 1, 4)]
	[InlineData(610, 2, 6)]
	[InlineData(160, 17, 20)]
	public void BlockColourDraw(int rank, int lowest, int highest)
	{
		Load(0.1f);
		Score.Rank = rank;
		// 400 draws are reduced to their distinct values, sorted, and compared with a gap-free
		// range. Rank 0 must give exactly 1 to 4.
		var draws = Enumerable.Range(0, 400).Select(_ => ProbabilityManager.instance.ProbCarculation()).Distinct().OrderBy(x => x);
		Assert.Equal(Enumerable.Range(lowest, highest - lowest + 1), draws);
	}

	[Fact]
	public void SampleBlockTakesTheCurrentColour()
	{
		Load();
		GameObject block = Lines.LineList[1].GetComponent<BlockControl>().BlockLine[2];
		// Blocks built at load take colour 3. Setting colour 7 and calling SetBlockColor repaints
		// the front and swaps the face sprite.
		Assert.Equal(Colour(3).color_D, ColorOf(block, "Backward"));
		ColorManager.NowColor = 7;
		block.GetComponent<SampleBlockColor>().SetBlockColor();
		Assert.Equal(Colour(7).color_L, ColorOf(block, "Foreward"));
		Assert.Same(FaceList.instance.NomalFace[7], block.transform.FindChild("Face").GetComponent<SpriteRenderer>().sprite);
	}
}
