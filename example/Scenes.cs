// The host's part: scene files are not here, so each builder makes a scene's objects with the values it would hold.
using System;
using System.Collections.Generic;
using System.Linq;
using RenriTia.ObjectPool;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Maps each scene name to a builder that SceneManager.LoadScene runs with Awake held back, so
	/// every object of the scene exists before any Awake.
	/// </summary>
	public static void Register()
	{
		// The main scene holds only MainGameManager, whose settingAnim is the Animator on a
		// separate Setting object.
		SceneManager.builders["0_Main"] = () => Add<MainGameManager>("MainGameManager").settingAnim = Add<Animator>("Setting");
		SceneManager.builders["1_GamePlay"] = GamePlay;
		// That scene's code is not in this project.
		SceneManager.builders["2_Collection"] = () => { };
	}

	// Frames at 60 a second, until the application quits.
	public static void Run(float seconds)
	{
		// The frame count is the seconds times 60, rounded: 0.5 gives 30 frames, and 0.01 gives
		// 0.6, so one frame; a quit stops the loop early.
		for (int i = 0; i < Math.Round(seconds * 60) && !Application.hasQuit; i++)
			Host.Frame(1 / 60f);
	}

	/// <summary>
	/// The position given is a world position: a child made at x 2 under a parent at x 0.5 keeps a
	/// local offset of 1.5.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new() => Make(name, parent, x, y).AddComponent<T>();

	static void GamePlay()
	{
		// First, since the other Awakes read it.
		var objects = Add<ObjetManager>("ObjetManager");
		objects.JointPoint = Make("JointPoint", null, 0, -3);
		objects.JointPoint.AddComponent<SpriteRenderer>();
		objects.JointPoint.AddComponent<LineRenderer>();
		// The ball carries the SpriteRenderer that BallManager.NewBall tints and the BallControl
		// that GameMaster.ContinueGame unlocks.
		objects.Ball = Make("Ball", null, 0, -4);
		objects.Ball.AddComponent<BallControl>();
		objects.Ball.AddComponent<GuideLineControl>();
		objects.Ball.AddComponent<LineRenderer>();
		objects.Ball.AddComponent<SpriteRenderer>();
		objects.BallManager = Add<BallManager>("BallManager").gameObject;

		GameObject game = objects.GameManager = Make("GameManager");
		game.AddComponent<UIManager>().PerfectAnim = Add<Animator>("PerfectBanner");
		game.AddComponent<GameMaster>();
		var score = game.AddComponent<ScoreRank>();
		score.PerfectScore = 100;
		score.BonusPlusSpeed = 5;
		score.BonusDefaltSpeed = 2;
		var money = game.AddComponent<MoneyManager>();
		money.MoneyBarText = Add<Text>("MoneyBar");
		money.earnMoney = 100;
		game.AddComponent<ProbabilityManager>().BlockNum = 10;
		// There are 21 colours, 0 to 20: colour 10 has light (0.5, 0.5, 1) and dark (0.25, 0.25,
		// 0.5), both with alpha 1.
		game.AddComponent<ColorManager>().ColorList = Enumerable.Range(0, 21).Select(i => new ColorInfo
			{ Name = "Colour " + i, color_L = new Color(i / 20f, 1 - i / 20f, 1), color_D = new Color(i / 40f, 0.5f - i / 40f, 0.5f) }).ToArray();
		// There are as many face sprites as colours, named Face 0 to Face 20.
		game.AddComponent<FaceList>().NomalFace = Sprites("Face ", 21);
		// Three new blocks, so newBlockCount starts at 3.
		game.AddComponent<Block_Collection>().newBlockList = new List<int> { 9, 2, 5 };
		var sound = game.AddComponent<SoundManager>();
		// This source is added after SoundManager, yet SoundManager's Awake still finds it,
		// because Awake waits until the builder returns.
		game.AddComponent<AudioSource>();
		sound.SelectSound = new AudioClip("Select");
		sound.PerfectSound = new AudioClip("Perfect");
		game.AddComponent<GooglePlayManager>();

		var continuePage = game.AddComponent<ContinuePage>();
		GameObject panel = continuePage.continuePage = Add<Animator>("ContinuePage").gameObject;
		continuePage.CT_PayText = Add<Text>("PayText", panel);
		continuePage.nowMoney = Add<Text>("NowMoney", panel);
		continuePage.leftMoney = Add<Text>("LeftMoney", panel);

		var pause = game.AddComponent<PausePage>();
		pause.PausePageAnim = Add<Animator>("PausePage");
		pause.pausepage = pause.PausePageAnim.gameObject;
		pause.SettingsAnim = Add<Animator>("Settings");
		pause.Settings = pause.SettingsAnim.gameObject;
		pause.PauseButton = Add<Button>("PauseButton");

		var page = game.AddComponent<NewCollectionPage>();
		panel = page.newCollocetionPage = Add<Animator>("NewCollectionPage").gameObject;
		var blockAnim = Add<Animator>("BlockUI", panel);
		// Once BlockUI plays C_BlockNext_Off, the animator leaves that state after 0.25 s, about
		// 15 frames, and runs InfoPage_Off.OnStateExit.
		blockAnim.AddState("C_BlockNext_Off", 0.25f, new InfoPage_Off());
		page.blockUI = blockAnim.gameObject;
		page.front = Add<Image>("Front", page.blockUI);
		page.Back = Add<Image>("Back", page.blockUI);
		page.face = Add<Image>("Face", page.blockUI);
		page.blockname = Add<Text>("BlockName", page.blockUI);
		page.pageCount = Add<Text>("PageCount", panel);
		page.buttonLeft = Make("ButtonLeft", panel);
		page.buttonRight = Make("ButtonRight", panel);
		page.NoBlock = Make("NoBlock", panel);
		game.AddComponent<MakeScoreEffect>();

		var lines = Add<LineControl>("LineManager");
		objects.LineManager = lines.gameObject;
		lines.LineNum = 8;
		lines.StartDownLineNum = 3;
		lines.PecfectDownLineNum = 3;
		lines.LineSpeed = lines.MinLineSpeed = 1;
		lines.plusLineSpeed = 0.5f;
		lines.MaxLineSpeed_M = 3;
		lines.plusLineSpeed_M = 0.25f;
		lines.MaxLineSpeed = 4;
		lines.Line = new[] { Row("Line0"), Row("Line1") };

		// Walls around the field.
		foreach (float x in new[] { -3.2f, 3.2f })
		{
			// The walls stand at x -3.2 and 3.2 and are 0.4 wide, so their inner faces are at -3
			// and 3; Physics2D.Raycast hits these boxes.
			var wall = Add<BoxCollider2D>(x < 0 ? "LeftWall" : "RightWall", null, x);
			wall.gameObject.tag = "SideWall";
			wall.size = new Vector2(0.4f, 60);
		}
		Add<BoxCollider2D>("TopWall", null, 0, 14).size = new Vector2(7, 0.4f);

		var pool = Add<ScorePool>("ScorePool");
		objects.ScoreEffectPool = pool.gameObject;
		// With orthographicSize 5 and 1920 pixels of height, a camera at y 5 maps world y 0 to the
		// bottom edge of the screen and y 10 to its top.
		pool.camera = Add<Camera>("Main Camera", null, 0, 5);
		pool.poolCount = 3;
		pool.ScoreEffect = Make("ScoreText");
		// As a prefab, its text, animator and effect are neither found nor woken until Instantiate
		// clones it; when a clone plays ScoreEffect, that state ends after 1 s with
		// ScoreEffectEnd.
		pool.ScoreEffect.prefab = true;
		pool.ScoreEffect.AddComponent<Text>();
		pool.ScoreEffect.AddComponent<Animator>().AddState("ScoreEffect", 1, new ScoreEffectEnd());
		pool.ScoreEffect.AddComponent<ScoreTextEffect>();

		Add<ObjectPool>("ObjectPool");
		var effect = Add<ScoreEffect>("ScoreImage", null, 0, 2);
		effect.gameObject.AddComponent<SpriteRenderer>();
		effect.ScoreImage = Sprites("Score ", 11);
	}

	static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();

	// A row prefab: blocks with Foreward, Backward and Face children, listed in BlockControl.BlockLine.
	static GameObject Row(string name)
	{
		GameObject row = Make(name);
		// Marked as a prefab so that the row's blocks stay out of the scene until it is
		// instantiated.
		row.prefab = true;
		row.AddComponent<BlockControl>().BlockLine = Enumerable.Range(0, 3).Select(i =>
		{
			GameObject block = Add<SampleBlockColor>("Block" + i, row, 1.5f * i - 1.5f).gameObject;
			foreach (string part in new[] { "Foreward", "Backward", "Face" })
				Add<SpriteRenderer>(part, block, 1.5f * i - 1.5f);
			return block;
		}).ToArray();
		return row;
	}
}
