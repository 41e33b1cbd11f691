// The game scene, StinkyMain, with the prefabs its scripts instantiate. Numbers the code leaves to
// the scene are small and plain, so that a console run reaches each stage in seconds.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds one entity prefab from its BaseEntityScript values and stores it in Prefabs under its
	/// name, replacing any earlier entry with that name.
	/// </summary>
	static GameObject Entity(string name, string type, string effect, int damage, int points, bool isEvent = false)
	{
		GameObject go = Make(name);
		// Every entity starts at z 10, the same point the event path's second point is moved to.
		go.transform.position = new Vector3(0, 0.52f, 10);
		BaseEntityScript entity = go.AddComponent<BaseEntityScript>();
		entity.m_sType = type;
		entity.m_sEffect = effect;
		entity.m_iDamage = damage;
		entity.m_iPoints = points;
		entity.m_bIsEventEntity = isEvent;
		// Added only when m_bIsEventEntity is set, because the hit handler casts this component
		// for exactly those entities.
		if (isEvent) go.AddComponent<BaseEntityEventScript>();
		go.AddComponent<Collider>();
		go.AddComponent<Rigidbody>();
		return Prefabs[name] = Engine.Prefab(go);
	}

	// A level that an event runs: kind 0 paths, 1 rock dropper, 2 shooter, 3 mud men, 4 trackers.
	static MasterEventHandlerScript EventLevel(GameObject group, int kind, float duration)
	{
		// Named event so that GroupControllerScript activates its MasterEventHandlerScript instead
		// of scrolling it.
		GameObject level = Make("event", 0, 0, group.transform);
		MasterEventHandlerScript handler = level.AddComponent<MasterEventHandlerScript>();
		handler.m_iEventType = kind;
		handler.m_fDurationOfEvent = duration;
		handler.m_fEventObjectSpawnRate = 1;
		handler.m_go_ParentGroup = group;
		handler.m_fEntitySpeed = 10;
		// Reads Prefabs, so Entity must already have built PathEnemy, RockDropper, Shooter, both
		// bullets and MudMan, as Game does before making any event level.
		handler.m_go_EventEntity = Prefabs["PathEnemy"];
		GameObject path = Make("Path", 0, 0, level.transform);
		Make("Point1", 2, 0.52f, path.transform);
		Make("Point2", 0, 0.52f, path.transform).transform.position = new Vector3(0, 0.52f, 10);
		handler.m_pathPoints = new[] { path };
		handler.m_fDelayBetweenAttacks = new[] { 0.5f, 0.5f, 0.5f };
		handler.m_iAttackSize = new[] { 1, 2, 3 };
		handler.m_fDropTime = new[] { 1f, 1f, 1f };
		// Kind 1 gets the rock dropper with lightning as its bullet; every other kind gets the
		// shooter and its shots, even kinds that do not shoot.
		handler.m_go_shooter = Prefabs[kind == 1 ? "RockDropper" : "Shooter"];
		handler.m_go_bullets = new[] { Prefabs[kind == 1 ? "Part_Lightning2" : "Part_ShooterShots"] };
		handler.m_go_mudMan = Prefabs["MudMan"];
		handler.m_iNumMudMen = 2;
		// One start code per mud man, matching m_iNumMudMen of 2.
		handler.m_sMudManStartPosition = new[] { "tl", "br" };
		handler.m_fMudManStartX = 4;
		handler.m_iNumTrackingEntities = 2;
		// One speed per tracking entity, matching m_iNumTrackingEntities of 2.
		handler.m_fTrackingEntMoveSpeed = new[] { 2f, 3f };
		handler.m_iHardCodeDmgType = 1;
		return handler;
	}

	/// <summary>
	/// Each level entry gets a child named after the group and its 1-based position. Every other
	/// entry stays null for Game to fill with an event level.
	/// </summary>
	static GameObject Group(string name, Transform parent, params string[] levels)
	{
		GameObject group = Make(name, 0, 0, parent);
		GroupControllerScript controller = group.AddComponent<GroupControllerScript>();
		// At a fall speed of 2, a scrolling level of length 4 lasts about 2 seconds.
		controller.m_fLevelLength = 4;
		controller.m_sEventEffect = "damage";
		controller.m_iEventDamage = 1;
		controller.m_sEventEntityType = "enemy";
		controller.m_sEventSpawnEntityType = "bird";
		controller.m_go_Levels = new GameObject[levels.Length];
		for (int i = 0; i < levels.Length; i++)
			controller.m_go_Levels[i] = levels[i] == "level" ? Make(name + "_level" + (i + 1), 0, 0, group.transform) : null;
		return group;
	}

	/// <summary>
	/// Builds the scene in dependency order. Entity prefabs come first, since EventLevel reads
	/// them; then the controller, groups, player, HUD, audio and end-game UI that
	/// GroupManagerScript is wired to.
	/// </summary>
	static void Game()
	{
		// Donut, pie and cake are worth 10, 25 and 50. Health heals 1 through applyHealth, and the
		// magnet takes the points branch and adds 5.
		Entity("Points1_DonutReal", "doughnut", "points", 0, 10);
		Entity("Points2_PieReal", "pie", "points", 0, 25);
		Entity("Points3_CakeToon", "cake", "points", 0, 50);
		Entity("Health", "health", "health", 0, 1);
		Entity("Magnet", "magnet", "magnet", 0, 5);
		// Enemy deals 1 damage but is not an event entity, so a hit destroys it outright.
		Entity("Enemy", "enemy", "damage", 1, 0);
		Entity("Part_Lightning2", "rock", "damage", 1, 0, true);
		Entity("Part_ShooterShots", "bullet", "damage", 1, 0, true);
		// All seven are event entities, so hits send them to LeavePlay; Bird, Bat and Beetle also
		// serve as the pool references below.
		foreach (string name in new[] { "Bird", "Bat", "Beetle", "PathEnemy", "RockDropper", "Shooter", "MudMan" })
			Entity(name, "enemy", "damage", 1, 0, true);
		GameObject popup = Make("PointsPopup", 0.5f, 0.7f);
		PointsMoverScript mover = popup.AddComponent<PointsMoverScript>();
		mover.ptsTxt2 = popup.AddComponent<GUIText>();
		mover.defaultColor = Color.white;
		mover.dmgColor = new Color(1, 0, 0);
		Prefabs["PointsPopup"] = Engine.Prefab(popup);

		GameObject camera = MainCamera();
		GameObject controllerObject = Make("GameController");
		GroupManagerScript game = controllerObject.AddComponent<GroupManagerScript>();
		// The pools sit on GameController, where LeavePlay looks them up. Each of the three kinds
		// gets 2 slots and an in-use array of the same length.
		MasterSpritePreLoadContainer pools = controllerObject.AddComponent<MasterSpritePreLoadContainer>();
		pools.m_go_MainGame = controllerObject;
		pools.m_goBirdReference = Prefabs["Bird"];
		pools.m_goBatReference = Prefabs["Bat"];
		pools.m_goBeetleReference = Prefabs["Beetle"];
		pools.m_go_aBirdsPreLoad = new GameObject[2];
		pools.m_bBirdsInUseAry = new bool[2];
		pools.m_go_aBatsPreLoad = new GameObject[2];
		pools.m_bBatsInUseAry = new bool[2];
		pools.m_go_aBeetlesPreLoad = new GameObject[2];
		pools.m_bBeetlesInUseAry = new bool[2];
		Make("SpriteManagerEventsPreFab").AddComponent<SpriteManager>();

		// Five groups: the first and fourth hold events (the fourth every kind, its paths pooled).
		GameObject[] groups = {
			Group("Group1", controllerObject.transform, "level", "event"),
			Group("Group2", controllerObject.transform, "level"),
			Group("Group3", controllerObject.transform, "level"),
			Group("Group4", controllerObject.transform, "event", "event", "event", "event", "event"),
			Group("Group5", controllerObject.transform, "level") };
		// Group left Group1's slot 1 and all five of Group4's slots null. They are filled here
		// with event levels: kind 0 for Group1 and kinds 0 to 4 for Group4.
		GroupControllerScript first = groups[0].GetComponent<GroupControllerScript>();
		first.m_go_Levels[1] = EventLevel(groups[0], 0, 2).gameObject;
		GroupControllerScript events = groups[3].GetComponent<GroupControllerScript>();
		for (int kind = 0; kind < events.m_go_Levels.Length; kind++) events.m_go_Levels[kind] = EventLevel(groups[3], kind, 2).gameObject;
		// Only Group4's path level is marked to use cached sprites.
		events.m_go_Levels[0].GetComponent<MasterEventHandlerScript>().m_bIsTestCachedSprite = true;
		game.m_gos_GroupTypes = groups;
		game.m_iLevelAdvanceValues = new[] { 100, 200, 300, 400, 1000000 };
		game.m_iPointModifierValues = new[] { 3, 3, 3, 3, 3, 3, 3 };
		game.m_iPointModifierAmounts = new[] { 2, 3, 4, 5, 6, 7, 8 };
		game.m_iTotalCollectsSpawned = new int[3];
		game.m_fFallSpeed = 2;
		game.m_fCountDownLength = 3;

		GameObject stinky = Make("Stinky", 0.5f, 0.52f);
		StinkyEnemyHitHandler hits = stinky.AddComponent<StinkyEnemyHitHandler>();
		// The hit handler is given the popup object itself, not the stored prefab, and copies it
		// on each hit.
		hits.m_go_PointsPrefab = popup;
		PlayerMoveScript move = stinky.AddComponent<PlayerMoveScript>();
		stinky.AddComponent<Rigidbody>();
		stinky.AddComponent<Collider>();
		// BaseEntityEventScript's tracking finds the player by the name Stinky, so that name must
		// stay.
		game.Stinky = stinky;
		game.StinkySprite = Make("StinkySprite", 0.5f, 0.52f, stinky.transform);
		game.StinkySprite.AddComponent<StinkyAnim>();

		GameObject fart = Make("StinkyFart", 0.5f, 0.52f, stinky.transform);
		StinkyColor colors = fart.AddComponent<StinkyColor>();
		fart.AddComponent<Renderer>();
		colors.m_FartColors = new Color[7];
		// Example: color 0 is (0.3, 0.8, 0.2) and color 6 is (0.9, 0.2, 0.2).
		for (int i = 0; i < colors.m_FartColors.Length; i++) colors.m_FartColors[i] = new Color(0.3f + i * 0.1f, 0.8f - i * 0.1f, 0.2f);
		GameObject bars = Make("FartBars", 0.1f, 0.9f);
		FartControllerScript fartBars = bars.AddComponent<FartControllerScript>();
		fartBars.m_go_Stinky = fart;
		fartBars.m_go_FartBarArray = new GameObject[7];
		for (int i = 0; i < fartBars.m_go_FartBarArray.Length; i++)
		{
			fartBars.m_go_FartBarArray[i] = Button("FartBar" + (i + 1), 0.1f, 0.9f, bars.transform);
			fartBars.m_go_FartBarArray[i].AddComponent<FartBarWidthManager>();
		}
		fartBars.tapText = Text("TapText", 0.1f, 0.85f, bars.transform).gameObject;
		fartBars.tapText.AddComponent<FartTextManager>();
		// One controller serves both the hit handler, which fills a bar per collect, and the move
		// script, which passes ground pound levels to it.
		hits.m_go_FartController = move.m_go_FartController = bars;

		GameObject lifeBar = Make("LifeBar", 0.2f, 0.95f);
		// Must be named StinkyLifeBar for the hit handler's lookup; life starts at its maximum of
		// 5.
		HealthControllerScript health = Button("StinkyLifeBar", 0.2f, 0.95f, lifeBar.transform).AddComponent<HealthControllerScript>();
		health.m_iMaxStinkyLife = 5;
		health.m_iStinkyLife = 5;
		health.gameController = controllerObject;
		health.m_go_Heart = Button("Heart", 0.05f, 0.95f, lifeBar.transform);

		// Carries its own GUIText, which ScoreControllerScript rewrites every Update.
		GameObject score = Make("ScoreController", 0.8f, 0.95f);
		score.AddComponent<GUIText>();
		ScoreControllerScript scoring = score.AddComponent<ScoreControllerScript>();
		// Gets PointsModifierManagerScript because SetModifier calls ResetScale on it.
		scoring.m_go_Bonus = Text("Bonus", 0.8f, 0.9f, score.transform).gameObject;
		scoring.m_go_Bonus.AddComponent<PointsModifierManagerScript>();
		// The hit handler reaches the score through GroupManagerScript.ScoreController.
		game.ScoreController = game.m_go_Points = score;

		// Named TrophyStats for the hit handler's lookup; its text and banner start hidden.
		GameObject trophies = Make("TrophyStats", 0.5f, -3.5f);
		TrophyTrackerScript tracker = trophies.AddComponent<TrophyTrackerScript>();
		tracker.m_go_TrophyGUIText = Text("TrophyText", 0.5f, -3.5f, trophies.transform);
		tracker.m_go_TrophyGUITexture = Button("TrophyBanner", 0.5f, -3.5f, trophies.transform).guiTexture;
		tracker.m_go_TrophyGUIText.gameObject.active = tracker.m_go_TrophyGUITexture.gameObject.active = false;

		GameObject stats = Make("LevelEndStats");
		LevelEndScript levelEnd = stats.AddComponent<LevelEndScript>();
		levelEnd.m_go_TrophyStats = trophies;
		levelEnd.m_go_LevelNameText = Text("LevelName", 0.5f, 1.12f, stats.transform);
		levelEnd.m_go_LevelNameContainer = levelEnd.m_go_LevelNameText.gameObject;
		levelEnd.m_go_LevelNameContainer.AddComponent<AudioSource>().clip = Clip("celebration");
		levelEnd.m_go_LevelNameContainer.AddComponent<InGameCelebrationSound>();
		levelEnd.m_go_LevelNameContainer.active = false;
		levelEnd.m_go_DonutText = Text("DonutScore", 0.5f, -0.5f, stats.transform);
		levelEnd.m_go_DonutScoreContainer = levelEnd.m_go_DonutText.gameObject;
		levelEnd.m_go_PieText = Text("PieScore", 0.5f, -0.5f, stats.transform);
		levelEnd.m_go_PieScoreContainer = levelEnd.m_go_PieText.gameObject;
		levelEnd.m_go_CakeText = Text("CakeScore", 0.5f, -0.5f, stats.transform);
		levelEnd.m_go_CakeScoreContainer = levelEnd.m_go_CakeText.gameObject;

		// Needs an AudioSource, since AudioManager plays its clips through PlayOneShot on it.
		game.AudioManager = Make("AudioManager");
		game.AudioManager.AddComponent<AudioSource>();
		AudioManager sounds = game.AudioManager.AddComponent<AudioManager>();
		sounds.sfxPoint = Clip("point");
		sounds.sfxTrophy = Clip("trophy");
		game.m_go_MusicManager = Make("InGameMusic");
		game.m_go_MusicManager.AddComponent<AudioSource>().clip = Clip("start music");
		InGameMusicManager music = game.m_go_MusicManager.AddComponent<InGameMusicManager>();
		// StartMusic is the same clip already set on the music AudioSource.
		music.StartMusic = game.m_go_MusicManager.audio.clip;
		music.MidMusic = Clip("mid music");
		music.EndMusic = Clip("end music");
		music.EndGameMusic = Clip("end game music");

		// Hidden until the game shows them; kept under the camera, which DeleteItAll destroys.
		game.m_goActualSpawnedHowToOj = Button("HowToPlay", 0.5f, 0.5f, camera.transform);
		game.m_goActualSpawnedHowToOj.AddComponent<HowToPlayScript>();
		// The how-to dialog and the countdown both hide themselves when done, so both start
		// inactive.
		game.m_goActualSpawnedHowToOj.active = false;
		game.GameStartCountdownController = Text("Countdown", 0.5f, 0.5f, camera.transform).gameObject;
		game.GameStartCountdownController.AddComponent<StartGameCountdownScript>();
		game.GameStartCountdownController.active = false;
		game.PauseButton = Button("PauseButton", 0.95f, -0.05f);

		GameObject gameOver = Make("GameOverUI", 0, 1.6f);
		GameOverUIMasterScript ui = gameOver.AddComponent<GameOverUIMasterScript>();
		ui.m_go_BlackBack = Button("BlackBack", 0.5f, 2.1f, gameOver.transform);
		ui.m_go_BlackBack.guiTexture.color = new Color(0, 0, 0, 0);
		ui.m_go_BlackBack.active = false;
		ui.m_go_TrophyShineTex = Button("TrophyShine", 0.3f, 1.9f, gameOver.transform);
		ui.m_go_TrophyTextHelper = Make("TrophyTextHelper", 0.6f, 1.9f, gameOver.transform);
		ui.m_go_SpriteAnimHelper = Make("SpriteAnimHelper", 0.5f, 2.6f, gameOver.transform);
		ui.m_go_StinkyEndSprites = Button("StinkyEndSprite", 0.5f, 2.1f, ui.m_go_SpriteAnimHelper.transform).guiTexture;
		ui.m_go_LastScoreText = Text("LastScore", 0.5f, 2.0f, gameOver.transform);
		ui.m_go_BestScoreText = Text("HighScore", 0.5f, 1.95f, gameOver.transform);
		ui.m_go_BeatHighScoreHolder = Make("BeatHighScoreHolder", 0.5f, 2.2f, gameOver.transform);
		ui.m_go_BeatHighScoreText = Text("BeatHighScore", 0.5f, 2.2f, ui.m_go_BeatHighScoreHolder.transform);
		// One end texture per group, named StinkyEnd1 to StinkyEnd5.
		ui.m_aEndgameStinkyTextures = new Texture2D[groups.Length];
		for (int i = 0; i < groups.Length; i++) ui.m_aEndgameStinkyTextures[i] = new Texture2D(64, 64) { name = "StinkyEnd" + (i + 1) };
		Button("PlayAgain", 0.3f, 1.75f, gameOver.transform).AddComponent<GameOverPlayAgain>().GameOverGUIController = gameOver;
		Button("MainMenu", 0.5f, 1.75f, gameOver.transform).AddComponent<GameOverMainMenu>().GameOverGUIController = gameOver;
		Button("Trophies", 0.7f, 1.75f, gameOver.transform).AddComponent<TrophyGoToFromEnd>().GameOverGUIController = gameOver;
		game.GameOverUIController = gameOver;

		GameObject background = Make("Hell3_LevelUVanimBackground");
		background.AddComponent<Renderer>();
		// Update adds speed times deltaTime to the offset, so 0.1 in y wraps the texture once
		// every 10 seconds.
		background.AddComponent<UVAnimForBK>().m_vScrollSpeed = new Vector2(0, 0.1f);
	}
}
