// The start (no Unity here): builds in code the scene that Unity would load, with every field the
// game's scripts read wired as the inspector would. Containers sit at the origin, so a local
// position is also the world one. On the play screen each tool's targets stand above its shelf,
// so no tool's way back to the shelf crosses another target.
using System.Reflection;
using UnityEngine;
using State = GameNavigationController.GameState;
using Style = UITweener.Style;
using Trigger = UIButtonMessage.Trigger;

public static class Scene
{
	// GameManager, SoundManager, the navigation controller and the three emitters.
	public static GameObject[] persistent;

	/// <summary>
	/// Builds the scene afresh and runs the first frames, which open the main menu.
	/// </summary>
	public static void Build()
	{
		Engine.Reset();
		// A new start of the game, as a new process would have it.
		AdsManager.firstSessionPlayed = false;
		GameObject gameManager = new GameObject("GameManager") { tag = "GameManager" };
		gameManager.AddComponent<GameManager>();

		GameObject sound = new GameObject("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.inGameLoopAudioSource = Make("InGameLoop", sound.transform).AddComponent<AudioSource>();
		soundManager.isMultipleSounds = true;
		foreach (FieldInfo field in typeof(SoundManager).GetFields())
		{
			if (field.FieldType == typeof(AudioClip)) field.SetValue(soundManager, AudioClip.Create(field.Name, 44100, 1, 44100, false));
		}

		GameObject navigation = new GameObject("GameNavigationController");
		navigation.AddComponent<GameNavigationController>().panelPrefabs = new[] { MainMenu(), PrivacyPolicy(), RateUs(), Selection(), Play(), Lice(), Final() };

		persistent = new[] { gameManager, sound, navigation, Emitter<EmitShineParticles>(), Emitter<EmitSelectionParticle>(), Emitter<EmitCelebrationParticle>() };
		Engine.Frame();
		Engine.Frame();
	}

	static GameObject MainMenu()
	{
		GameObject panel = Panel(State.MainMenu);
		MainMenuPanel menu = panel.AddComponent<MainMenuPanel>();
		Transform p = panel.transform;
		Button("Play", p, 0, 0, panel, "OnClickPlay");
		Button("PrivacyPolicy", p, 0, -0.3f, panel, "OnClickPrivacyPolicy");
		Button("MoreGames", p, 0.5f, -0.6f, panel, "OnClickMoreGames");
		Button("FeedBack", p, -0.5f, -0.6f, panel, "OnClickFeedBack");
		Transform sound = Button("Sound", p, 1.2f, 0.8f, panel, "SoundOnBtnCallBack").transform;
		menu.musicOn = Picture("MusicOn", sound, 0, 0).gameObject;
		menu.musicOff = Hidden(Picture("MusicOff", sound, 0, 0).gameObject);
		return panel;
	}

	static GameObject PrivacyPolicy()
	{
		GameObject panel = Panel(State.PrivacyPolicy);
		panel.AddComponent<PrivacyPolicyPanel>();
		Button("Ok", panel.transform, 0, -0.6f, panel, "OnOkButtonClicked");
		return panel;
	}

	static GameObject RateUs()
	{
		GameObject panel = Panel(State.RateUs);
		RateScript rate = panel.AddComponent<RateScript>();
		rate.emptyStar = Tex("emptyStar");
		rate.fullStar = Tex("fullStar");
		rate.starsRoot = Make("StarsRoot", panel.transform, 0, 0.3f);
		for (int i = 1; i <= 5; i++)
		{
			Button(i.ToString(), rate.starsRoot.transform, i * 0.25f - 0.75f, 0, panel, "btnStarClicked").GetComponent<UITexture>().mainTexture = rate.emptyStar;
		}
		Button("NotNow", panel.transform, -0.4f, -0.6f, panel, "btnNotNow");
		Button("Rate", panel.transform, 0.4f, -0.6f, panel, "btnRate");
		return panel;
	}

	static GameObject Selection()
	{
		GameObject panel = Panel(State.SelectionScene);
		SelectionScreenPanel selection = panel.AddComponent<SelectionScreenPanel>();
		Transform p = panel.transform;
		selection.gridOFCharacters = Make("Grid", p);
		selection.gridOFCharacters.AddComponent<UICenterOnChild>().enabled = false;
		for (int i = 0; i < 4; i++)
		{
			Button("Character" + i, selection.gridOFCharacters.transform, i * 0.5f - 0.75f, 0, panel, "OnCharacterSelection", i.ToString());
		}
		selection.stars = Row("StarA", p, 0.6f, 6);
		selection.starsForSecond = Row("StarB", p, 0.8f, 6);
		selection.starsForThird = Row("StarC", p, 1f, 6);
		return panel;
	}

	static GameObject Play()
	{
		GameObject panel = Panel(State.PlayScreen);
		PlayScreen play = panel.AddComponent<PlayScreen>();
		Transform p = panel.transform;
		play.girl = Picture("Girl", p, 0, 0, Tex("girl"));
		play.lightPanel = Make("LightPanel", p);
		play.lightPanel.AddComponent<UIPanel>();
		play.megnify = Hidden(Picture("Megnify", p, 0, 1.4f).gameObject);
		play.nextButton = Hidden(Button("Next", p, 0, -0.8f, panel, "OnNextButtonClicked"));
		GameObject bar = Make("ProgressBar", Make("ProgressContainer", p, 0, 1.6f).transform);
		bar.AddComponent<UIProgressBar>();
		play.progressBar = bar;
		play.guestures = Hints(p, "TweezerHint", "WaxHint", "EarBudHint", "EyeDroperHint", "PimplePopperHint");
		GameObject[] leftHints = Hints(p, "WaxHintLeft", "EarBudHintLeft", "EyeDroperHintLeft");
		play.guesturesforbandages = Hints(p, "StripHintRight", "StripHintLeft");

		// The face: every care target, at the top of its tool's column.
		play.features = Make("Face", p);
		Transform f = play.features.transform;
		play.normalLips = Tex("normalLips");
		play.openLips = Tex("openLips");
		play.lips = Picture("Lips", f, 0, -0.2f, play.normalLips);
		Texture closedLips = Tex("closedLips");
		play.OpenLidTexture = Lids("Open");
		play.CloseLidTexture = Lids("Closed");
		play.Blink = Eyes(f, play.OpenLidTexture);
		GameObject squint = Hidden(Picture("EyeSquint", f, -0.25f, 0.65f).gameObject);
		GameObject[] brows = { Target("UniBrow1", f, -1.8f, 0.8f, "UniBrow1", 1), Target("UniBrow2", f, -1.65f, 0.8f, "UniBrow2", 1), Target("UniBrow3", f, -1.5f, 0.8f, "UniBrow3", 1) };
		play.WaxCreamRight = Target("WaxCreamRight", f, -0.8f, 0.3f, "WaxRight", 0, 0.15f);
		play.WaxCreamLeft = Target("WaxCreamLeft", f, -1f, 0.3f, "WaxLeft", 0, 0.15f);
		play.FacialHairRight = Picture("FacialHairRight", f, -0.8f, 0.3f).gameObject;
		play.FacialHairLeft = Picture("FacialHairLeft", f, -1f, 0.3f).gameObject;
		play.WaxDeattachRight = Make("WaxDeattachRight", f, -0.8f, 0.6f);
		play.WaxDeattachLeft = Make("WaxDeattachLeft", f, -1f, 0.6f);
		Target("DummyProgressRight", f, -0.8f, 1f, "DummyProgressRight", 0, 0.15f);
		Target("DummyProgressLeft", f, -1f, 1f, "DummyProgressLeft", 0, 0.15f);
		Target("EarRight", f, 0.2f, 0.4f, "EarRight", 1, 0.12f, 0.2f);
		play.earLeftFirst = Target("EarLeftFirst", f, -0.2f, 0.4f, "EarLeft", 1, 0.12f, 0.2f);
		play.earLeftSecond = Target("EarLeftSecond", f, -0.2f, 0.4f, "EarLeft", 1, 0.12f, 0.2f);
		play.earLeftThird = Target("EarLeftThird", f, -0.2f, 0.4f, "EarLeft", 1, 0.12f, 0.2f);
		play.eyeRedness = new[] { Target("ReddnessRight", f, 0.65f, 0.3f, "ReddnessRight", 1), Target("ReddnessLeft", f, 0.95f, 0.3f, "ReddnessLeft", 1) };
		play.pimples = Make("Pimples", p);
		for (int i = 1; i <= 4; i++) Target("Pimple" + i, play.pimples.transform, 1.15f + 0.2f * i, 0.3f, "Pimple" + i, 1);
		play.lices = Make("Lices", p);
		play.hairLices = new GameObject[3];
		for (int i = 0; i < 3; i++) play.hairLices[i] = Button("HairLice" + (i + 1), play.lices.transform, i * 0.2f - 0.2f, 1.2f, panel, "MegnifyFinished");

		// The table: the tray, the wax strips and the five tools on their shelves.
		play.bodyItems = Make("Table", p);
		Transform t = play.bodyItems.transform;
		play.tray = Box(Make("Tray", t, -3f, -0.9f), 0.3f, 0.2f);
		play.tray.tag = "Tray";
		Tween<TweenPosition>(play.tray, Style.Once, new Vector3(-3f, -0.9f, 0), new Vector3(-2.2f, -0.9f, 0), false, 0.3f);

		play.WaxRemoverRight = Strip("WaxRemoverRight", t, -0.8f);
		ApplyWAXRight stripRight = play.WaxRemoverRight.AddComponent<ApplyWAXRight>();
		stripRight.guesture = play.guesturesforbandages[0];
		stripRight.tray = play.tray;
		stripRight.progressBar = bar;
		play.WaxRemoverLeft = Strip("WaxRemoverLeft", t, -1f);
		ApplyWaxLeft stripLeft = play.WaxRemoverLeft.AddComponent<ApplyWaxLeft>();
		stripLeft.guesture = play.guesturesforbandages[1];
		stripLeft.tray = play.tray;
		stripLeft.progressBar = bar;

		GameObject tweezer = Tool("Tweezer", t, -1.65f, 0.1f);
		ApplyTweezer tweezerTip = Tip("TweezerTip", tweezer.transform).AddComponent<ApplyTweezer>();
		Press(tweezer, tweezerTip.gameObject, "OnParentPressed", "OnParentReleased");
		tweezerTip.dummyFOrParent = Make("TweezerShelf", t, -1.65f, -1.4f);
		tweezerTip.UniBrow1 = brows[0];
		tweezerTip.UniBrow2 = brows[1];
		tweezerTip.UniBrow3 = brows[2];
		tweezerTip.tray = play.tray;
		tweezerTip.lips = play.lips;
		tweezerTip.disgustLips = Tex("disgustLips");
		tweezerTip.normalLips = play.normalLips;
		tweezerTip.Blink = play.Blink;
		tweezerTip.OpenLidTexture = play.OpenLidTexture[0];
		tweezerTip.leftEye = play.Blink[1].gameObject;
		tweezerTip.eyeForTweezer = squint;
		tweezerTip.progressBar = bar;
		tweezerTip.guestures = play.guestures[0];

		GameObject wax = Tool("Wax", t, -0.9f, 0.1f);
		ApplyWax waxTip = Tip("WaxTip", wax.transform).AddComponent<ApplyWax>();
		Press(wax, waxTip.gameObject, "OnParentPress", "OnParentRelease");
		waxTip.progressBar = bar;
		waxTip.dummyForWAx = Make("WaxShelf", t, -0.9f, -1.4f);
		waxTip.WaxRemoverRight = play.WaxRemoverRight;
		waxTip.guestures = new[] { play.guestures[1], leftHints[0] };

		// The bud's root is dragged, its child wobbles, and the script sits on the grandchild.
		GameObject earBud = Tool("EarBud", t, 0, 0.1f);
		GameObject wobble = Make("EarBudWobble", earBud.transform);
		Tween<TweenRotation>(wobble, Style.PingPong, new Vector3(0, 0, -10f), new Vector3(0, 0, 10f), false, 0.2f);
		ApplyCottonBud bud = Box(Picture("EarBudTip", wobble.transform, 0, 0).gameObject, 0.1f, 0.1f).AddComponent<ApplyCottonBud>();
		Press(earBud, bud.gameObject, "OnParentPressed", "OnParentReleased");
		bud.dummyPlacementRight = Make("DummyPlacementRight", f, 0.25f, 0.4f);
		bud.dummyPlacementLeft = Make("DummyPlacementLeft", f, -0.25f, 0.4f);
		bud.earBudShelfPosition = Make("EarBudShelf", t, 0, -1.4f);
		bud.lips = play.lips;
		bud.closedLips = closedLips;
		bud.normalLips = play.normalLips;
		bud.particleRight = Picture("EarParticleRight", f, 0.2f, 0.4f).gameObject;
		bud.particleLeft = Picture("EarParticleLeft", f, -0.2f, 0.4f).gameObject;
		bud.progressBar = bar;
		bud.guestures = new[] { play.guestures[2], leftHints[1] };

		// The dropper is tall, so that hovering 0.2 above a red spot it still touches it.
		GameObject eyeDroper = Tool("EyeDroper", t, 0.8f, 0.4f);
		ApplyEyeDroper dropper = eyeDroper.AddComponent<ApplyEyeDroper>();
		Press(eyeDroper, eyeDroper, "OnParentPressed", "OnParentReleased");
		dropper.isReSetPosition = true;
		dropper.eyeDroperShelfPosition = Make("EyeDroperShelf", t, 0.8f, -1.4f);
		dropper.lips = play.lips;
		dropper.closedLips = closedLips;
		dropper.normalLips = play.normalLips;
		dropper.drop = Picture("Drop", eyeDroper.transform, 0, -0.2f).gameObject;
		dropper.progressBar = bar;
		dropper.guestures = new[] { play.guestures[3], leftHints[2] };

		GameObject pimplePopper = Tool("PimplePopper", t, 1.65f, 0.1f);
		ApplyPimplePopper popper = Tip("PimplePopperTip", pimplePopper.transform).AddComponent<ApplyPimplePopper>();
		Press(pimplePopper, popper.gameObject, "OnParentPress", "OnParentRelease");
		popper.shelfPosition = Make("PimplePopperShelf", t, 1.65f, -1.4f);
		popper.lips = play.lips;
		popper.closedLips = closedLips;
		popper.normalLips = play.normalLips;
		popper.progressBar = bar;
		popper.guestures = play.guestures[4];

		play.tableItems = new[] { tweezer, wax, earBud, eyeDroper, pimplePopper };
		return panel;
	}

	static GameObject Lice()
	{
		GameObject panel = Panel(State.LiceKillingScreen);
		LiceKillingScene scene = panel.AddComponent<LiceKillingScene>();
		Transform p = panel.transform;
		scene.Furs = new[] { Picture("HairBack", p, 0, 0), Picture("HairTop", p, 0, 0.3f) };
		scene.deadLice = Tex("deadLice");
		scene.progressBar = Make("ProgressBar", p, 0, 1.6f);
		scene.progressBar.AddComponent<UIProgressBar>();
		// Each louse wanders to and fro until it is tapped.
		for (int i = 1; i <= 5; i++)
		{
			Vector3 at = new Vector3(i * 0.3f - 0.9f, 0.2f * (i % 2), 0);
			GameObject louse = Button("Lice" + i, p, at.x, at.y, panel, "LiceClick");
			Tween<TweenPosition>(louse, Style.PingPong, at, at + new Vector3(0.1f, 0, 0), true, 1f);
			Tween<TweenRotation>(louse, Style.Once, new Vector3(0, 0, 0), new Vector3(0, 0, 180f), false, 0.5f);
			scene.lices.Add(louse);
		}
		return panel;
	}

	static GameObject Final()
	{
		GameObject panel = Panel(State.FinalScreen);
		FinalScreen final = panel.AddComponent<FinalScreen>();
		Transform p = panel.transform;
		final.girl = Picture("Girl", p, 0, 0, Tex("girl"));
		final.OpenLidTexture = Lids("Open");
		final.CloseLidTexture = Lids("Closed");
		final.Blink = Eyes(p, final.OpenLidTexture);
		final.lights = Row("Light", p, 1.2f, 10);
		final.stars = Row("Star", p, 1.4f, 7);
		Button("Home", p, -0.9f, -0.8f, panel, "OnHomeButtonClicked");
		Button("CharacterSelection", p, -0.3f, -0.8f, panel, "CharacterSelectionClicked");
		Button("MoreGames", p, 0.3f, -0.8f, panel, "MoreGameClicked");
		Button("Share", p, 0.9f, -0.8f, panel, "SharingButtonClicked");
		return panel;
	}

	static GameObject Emitter<T>() where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.AddComponent<ParticleSystem>();
		go.AddComponent<T>();
		return go;
	}

	// A prefab: inactive, so nothing in it wakes until the navigation controller copies it.
	static GameObject Panel(State state)
	{
		return Hidden(new GameObject(state.ToString()));
	}

	static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static Texture Tex(string name)
	{
		return new Texture2D(64, 64) { name = name };
	}

	// A texture named as the object unless one is given.
	static UITexture Picture(string name, Transform parent, float x, float y, Texture texture = null)
	{
		UITexture picture = Make(name, parent, x, y).AddComponent<UITexture>();
		picture.mainTexture = texture ?? Tex(name);
		return picture;
	}

	static GameObject Box(GameObject go, float width, float height)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0);
		return go;
	}

	static GameObject Target(string name, Transform parent, float x, float y, string tag, float alpha, float width = 0.1f, float height = 0.1f)
	{
		UITexture picture = Picture(name, parent, x, y);
		picture.alpha = alpha;
		picture.tag = tag;
		return Box(picture.gameObject, width, height);
	}

	static GameObject Button(string name, Transform parent, float x, float y, GameObject target, string function, string parameter = null)
	{
		GameObject button = Box(Picture(name, parent, x, y).gameObject, 0.2f, 0.1f);
		Message(button, target, function, Trigger.OnClick, parameter);
		return button;
	}

	static void Message(GameObject go, GameObject target, string function, Trigger trigger, string parameter = null)
	{
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		message.trigger = trigger;
		message.parameter = parameter;
	}

	static void Press(GameObject tool, GameObject script, string pressed, string released)
	{
		Message(tool, script, pressed, Trigger.OnPress);
		Message(tool, script, released, Trigger.OnRelease);
	}

	static T Tween<T>(GameObject go, Style style, Vector3 from, Vector3 to, bool enabled, float duration) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.style = style;
		tween.from = from;
		tween.to = to;
		tween.enabled = enabled;
		tween.duration = duration;
		return tween;
	}

	static GameObject[] Hints(Transform parent, params string[] names)
	{
		GameObject[] hints = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) hints[i] = Hidden(Picture(names[i], parent, 0, 1.8f).gameObject);
		return hints;
	}

	static GameObject[] Row(string name, Transform parent, float y, int count)
	{
		GameObject[] row = new GameObject[count];
		for (int i = 0; i < count; i++) row[i] = Hidden(Picture(name + (i + 1), parent, i * 0.2f - 1f, y).gameObject);
		return row;
	}

	static Texture[] Lids(string state)
	{
		return new[] { Tex("eye" + state + "Right"), Tex("eye" + state + "Left") };
	}

	static UITexture[] Eyes(Transform parent, Texture[] open)
	{
		return new[] { Picture("EyeRight", parent, 0.25f, 0.65f, open[0]), Picture("EyeLeft", parent, -0.25f, 0.65f, open[1]) };
	}

	// A tool on its shelf: it drags itself, pulses while unlocked, and tilts in use.
	static GameObject Tool(string name, Transform table, float x, float height)
	{
		GameObject tool = Box(Picture(name, table, x, -1.4f).gameObject, 0.1f, height);
		tool.AddComponent<UIDragObject>().target = tool.transform;
		Tween<TweenScale>(tool, Style.PingPong, new Vector3(1f, 1f, 1f), new Vector3(1.1f, 1.1f, 1f), true, 0.5f);
		Tween<TweenRotation>(tool, Style.Once, new Vector3(0, 0, 0), new Vector3(0, 0, 30f), false, 0.3f);
		return tool;
	}

	static GameObject Tip(string name, Transform tool)
	{
		return Box(Make(name, tool), 0.1f, 0.1f);
	}

	// A wax strip, hidden above its cream with its collider, drag and pulse off.
	static GameObject Strip(string name, Transform table, float x)
	{
		GameObject strip = Box(Picture(name, table, x, 1.4f).gameObject, 0.15f, 0.15f);
		strip.GetComponent<BoxCollider>().enabled = false;
		UIDragObject drag = strip.AddComponent<UIDragObject>();
		drag.target = strip.transform;
		drag.enabled = false;
		Tween<TweenScale>(strip, Style.PingPong, new Vector3(1f, 1f, 1f), new Vector3(1.1f, 1.1f, 1f), false, 0.5f);
		Tween<TweenRotation>(strip, Style.Once, new Vector3(0, 0, 0), new Vector3(0, 0, -20f), false, 0.3f);
		return Hidden(strip);
	}
}
