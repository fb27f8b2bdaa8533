/*
 * Plays the game through the host: each test builds a fresh scene, feeds Commands.Run text lines
 * such as tap, press, move, release, wait and call, then checks which panel is found, texture
 * names, tool colliders, the progress bar and printed console lines. The constructor points
 * Console output at a StringWriter, so every line the game and the stubs print lands in one string
 * that Printed returns and Dispose scans. The static step scripts hold the care steps in play
 * order. PlayThrough replays a prefix of them, so a later step's test starts with the earlier
 * steps done, and some tests replay slices of one script with Skip and Take.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh from the host's scene and plays it with the host's commands.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Collects every printed line from the game and the stubs. Assertions look for their prefixes,
	/// such as "sound: ", "ad: ", "open: ", "particles: " and "analytics: ".
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Output is redirected before Scene.Build, so lines printed while the game starts are
		// captured too; StartOpensMainMenuWithMusic checks the menu music and the screen-view hit
		// without running any command.
		Console.SetOut(output);
		Scene.Build();
	}

	// A script's exception is only printed, as Unity logs it; here it fails the test.
	public void Dispose()
	{
		Assert.DoesNotContain("exception:", Printed());
	}

	/// <summary>
	/// For each of the three hairs: grab the hair, wait 0.1 s, carry it to the tray and wait 1 s.
	/// Skip(5).Take(4) is the second hair's four lines, and Skip(9) is the third hair plus the
	/// release.
	/// </summary>
	static readonly string[] Tweezer = { "press Tweezer", "move UniBrow1", "wait 0.1", "move Tray", "wait 1", "move UniBrow2", "wait 0.1", "move Tray", "wait 1", "move UniBrow3", "wait 0.1", "move Tray", "wait 1", "release", "wait 0.5" };
	/// <summary>
	/// The right cream, then the left, 2.5 s each. The final 3.5 s wait covers the strip appearing
	/// and the facial hair going.
	/// </summary>
	static readonly string[] Wax = { "press Wax", "move WaxCreamRight", "wait 2.5", "move WaxCreamLeft", "wait 2.5", "release", "wait 3.5" };
	/// <summary>
	/// Two halves of seven lines, one per strip, so Skip(7) starts exactly at "press
	/// WaxRemoverLeft".
	/// </summary>
	static readonly string[] Strips = { "press WaxRemoverRight", "move DummyProgressRight", "wait 3", "move Tray", "wait 2", "release", "wait 3.5", "press WaxRemoverLeft", "move DummyProgressLeft", "wait 3", "move Tray", "wait 1", "release", "wait 1" };
	static readonly string[] EarBud = { "press EarBud", "move EarRight", "wait 4.5", "release", "wait 0.5", "press EarBud", "move EarLeftFirst", "wait 4.5", "release", "wait 1" };
	/// <summary>
	/// Two halves of five lines, one per red spot; Skip(5) starts at the second press.
	/// </summary>
	static readonly string[] EyeDroper = { "press EyeDroper", "move ReddnessRight", "wait 5", "release", "wait 1", "press EyeDroper", "move ReddnessLeft", "wait 5", "release", "wait 1" };
	/// <summary>
	/// Take(4) is the press plus three moves, which pops Pimple3, Pimple1 and Pimple4; Skip(4)
	/// begins with the move onto Pimple2.
	/// </summary>
	static readonly string[] Popper = { "press PimplePopper", "move Pimple3", "move Pimple1", "move Pimple4", "move Pimple2", "wait 0.5", "release", "wait 0.5" };
	/// <summary>
	/// PlayThrough(count) runs these in this order, so PlayThrough(3) leaves Tweezer, Wax and
	/// Strips done and EarBud next.
	/// </summary>
	static readonly string[][] Steps = { Tweezer, Wax, Strips, EarBud, EyeDroper, Popper };
	/// <summary>
	/// Opens the lice screen by a direct call instead of the care steps. Skip(2) drops the call and
	/// its wait for tests that reach the screen by tapping HairLice1.
	/// </summary>
	static readonly string[] Lice = { "call PlayScreen MegnifyFinished", "wait 1.2", "tap Lice1", "tap Lice2", "tap Lice3", "tap Lice4", "wait 2" };

	static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	static void Select(int girl)
	{
		// The 1.6 s wait covers the switch to the play screen:
		// CharacterOpensPlayScreenWithHerAfterParticles still finds the selection screen at 1.4 s
		// and the play screen at 1.6 s.
		Run("tap Play", "tap Character" + girl, "wait 1.6");
	}

	// Picks the first girl and does the first count care steps.
	static void PlayThrough(int count)
	{
		Select(0);
		foreach (string[] step in Steps.Take(count)) Run(step);
	}

	static GameObject Find(string name)
	{
		return Commands.Find(name);
	}

	/// <summary>
	/// Goes through the stub's FindObjectOfType, which skips objects that are not active in the
	/// hierarchy, so Null and NotNull on this tell which screen is showing.
	/// </summary>
	static T Panel<T>() where T : BasePanel
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// Compares by texture name; the Resources stub names a loaded texture after its file, e.g.
	/// "fullStar".
	/// </summary>
	static string Texture(string name)
	{
		return Find(name).GetComponent<UITexture>().mainTexture.name;
	}

	/// <summary>
	/// About 0.36 after one plucked hair and about 0.72 after two, as
	/// TweezerPlucksThreeHairsOntoTheTray checks.
	/// </summary>
	static float Bar()
	{
		return Panel<PlayScreen>().progressBar.GetComponent<UIProgressBar>().value;
	}

	/// <summary>
	/// A tool counts as unlocked while its BoxCollider is enabled; pressing a locked one prints
	/// "nothing to touch: " and the tool's name.
	/// </summary>
	static bool Unlocked(string tool)
	{
		return Find(tool).GetComponent<BoxCollider>().enabled;
	}

	static AudioSource Music()
	{
		// The second persistent object carries the background music source that the menu and
		// SoundManager switch.
		return Scene.persistent[1].GetComponent<AudioSource>();
	}

	string Printed()
	{
		// Tests that need only new output note Length first and then take Substring from there, as
		// SoundButtonSilencesAndRestores does.
		return output.ToString();
	}

	[Fact]
	public void StartOpensMainMenuWithMusic()
	{
		Assert.NotNull(Panel<MainMenuPanel>());
		Assert.Equal("menuBGSound", Music().clip.name);
		Assert.True(Music().isPlaying);
		Assert.Contains("sound: menuBGSound", Printed());
		Assert.Contains("analytics: screen MainMenu Screen", Printed());
	}

	[Fact]
	public void PlayOpensSelectionWithOneStarLitInEachRowEveryTwoSeconds()
	{
		Run("tap Play", "wait 0.2");
		SelectionScreenPanel selection = Panel<SelectionScreenPanel>();
		GameObject[][] rows = { selection.stars, selection.starsForSecond, selection.starsForThird };
		Assert.All(rows, row => Assert.Single(row, star => star.activeSelf));
		// Every star is switched off first, so the second check proves that a star was lit again
		// within 2 s rather than left lit from before.
		foreach (GameObject star in rows.SelectMany(row => row)) star.SetActive(false);
		Run("wait 2");
		Assert.All(rows, row => Assert.Single(row, star => star.activeSelf));
	}

	[Fact]
	public void PrivacyPolicyOpensAndOkGoesBack()
	{
		Run("tap PrivacyPolicy");
		Assert.NotNull(Panel<PrivacyPolicyPanel>());
		Run("tap Ok");
		Assert.Null(Panel<PrivacyPolicyPanel>());
		Assert.NotNull(Panel<MainMenuPanel>());
	}

	[Fact]
	public void RatingFillsStarsAndTwoStarsSendAnEmail()
	{
		// "tap 4" taps the object named "4", the fourth star. Tapping 2 afterwards empties stars 3
		// and 4, so the rating can go down as well as up.
		Run("tap FeedBack", "tap 4");
		Assert.Equal(new[] { "fullStar", "fullStar", "fullStar", "fullStar", "emptyStar" }, new[] { "1", "2", "3", "4", "5" }.Select(Texture));
		Run("tap 2");
		Assert.Equal(new[] { "fullStar", "fullStar", "emptyStar", "emptyStar", "emptyStar" }, new[] { "1", "2", "3", "4", "5" }.Select(Texture));
		Run("tap Rate");
		Assert.Contains("analytics: event Feedback / Rate / Email / 0", Printed());
		string url = Printed().Split('\n').Single(line => line.StartsWith("open: "));
		Assert.StartsWith("open: mailto:", url);
		Assert.Contains("Deficiencies%20in%20Hairy%20Face", url);
		Assert.DoesNotContain("+", url);
		Assert.NotNull(Panel<MainMenuPanel>());
	}

	[Theory]
	[InlineData("wait 0", "open: mailto:", "Email")]
	[InlineData("tap 3", "open: market:", "Store")]
	public void RatingWithNoStarOrThreeStars(string pick, string opened, string label)
	{
		Run("tap FeedBack", pick, "tap Rate");
		Assert.Contains(opened, Printed());
		Assert.Contains("Feedback / Rate / " + label, Printed());
	}

	[Fact]
	public void NotNowGoesBackWithItsEvent()
	{
		Run("tap FeedBack", "tap NotNow");
		Assert.Contains("analytics: event Feedback / Not Now / Button Clicked / 0", Printed());
		Assert.DoesNotContain("open: ", Printed());
		Assert.NotNull(Panel<MainMenuPanel>());
	}

	[Fact]
	public void MoreGamesShowsMoreApps()
	{
		Run("tap MoreGames");
		Assert.Contains("ad: more apps", Printed());
	}

	[Fact]
	public void SoundButtonSilencesAndRestores()
	{
		MainMenuPanel menu = Panel<MainMenuPanel>();
		// The Sound button sets AudioListener.volume to 0 and shows musicOff; a second tap
		// restores volume 1 and musicOn.
		Run("tap Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(menu.musicOff.activeSelf);
		Assert.False(menu.musicOn.activeSelf);
		int printed = Printed().Length;
		Run("call SoundManager PlayLevelCompleteSound", "tap Sound");
		// While the sound is off, even the level-complete jingle prints nothing.
		Assert.DoesNotContain("sound: ", Printed().Substring(printed));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(menu.musicOn.activeSelf);
		Assert.False(menu.musicOff.activeSelf);
	}

	[Fact]
	public void CharacterOpensPlayScreenWithHerAfterParticles()
	{
		Run("tap Play", "call SelectionScene ActiveCenterOnChild", "wait 3.2");
		Assert.True(Find("Grid").GetComponent<UICenterOnChild>().enabled);
		Assert.DoesNotContain("ad: ", Printed());
		// At 1.4 s the particles have played but the selection screen is still found; the play
		// screen follows by 1.6 s.
		Run("tap Character2", "wait 1.4");
		Assert.Contains("particles: EmitSelectionParticle", Printed());
		Assert.NotNull(Panel<SelectionScreenPanel>());
		Run("wait 0.2");
		Assert.NotNull(Panel<PlayScreen>());
		Assert.Equal("2", Texture("Girl"));
		Assert.NotNull(Find("EarLeftThird"));
	}

	[Theory]
	[InlineData(0, "EarLeftFirst", "hairBack1", "hairtop1")]
	[InlineData(1, "EarLeftSecond", "hairBack2", "hairtop2")]
	[InlineData(2, "EarLeftThird", "hairBack3", "hairtop3")]
	[InlineData(3, "EarLeftSecond", "hairBack3", "hairtop3")]
	public void EachGirlHasHerTextureEarAndLiceHair(int girl, string ear, string hairBack, string hairTop)
	{
		Select(girl);
		Assert.Equal(girl.ToString(), Texture("Girl"));
		Assert.Equal(new[] { ear }, new[] { "EarLeftFirst", "EarLeftSecond", "EarLeftThird" }.Where(name => Find(name) != null));
		Run("call PlayScreen MegnifyFinished", "wait 1.2");
		Assert.Equal(hairBack, Texture("HairBack"));
		Assert.Equal(hairTop, Texture("HairTop"));
	}

	[Fact]
	public void PlayScreenOpensWithOnlyTweezerAndBlinkingEyes()
	{
		Select(0);
		Assert.True(Unlocked("Tweezer"));
		Assert.NotNull(Find("TweezerHint"));
		Run("press Wax");
		Assert.Contains("nothing to touch: Wax", Printed());
		Assert.All(new[] { "Wax", "EarBud", "EyeDroper", "PimplePopper" }, tool => Assert.False(Unlocked(tool)));
		// The waits add up to 0.8, 0.9, 1.1 and 10.9 s after selection, giving open, closed, open
		// and closed again for the eyes.
		Run("wait 0.8");
		Assert.Equal("eyeOpenRight", Texture("EyeRight"));
		Run("wait 0.1");
		Assert.Equal("eyeClosedRight", Texture("EyeRight"));
		Assert.Equal("eyeClosedLeft", Texture("EyeLeft"));
		Run("wait 0.2");
		Assert.Equal("eyeOpenRight", Texture("EyeRight"));
		Run("wait 9.8");
		Assert.Equal("eyeClosedRight", Texture("EyeRight"));
	}

	[Fact]
	public void TweezerPlucksThreeHairsOntoTheTray()
	{
		Select(0);
		Run("press Tweezer", "move UniBrow1", "wait 0.5");
		Assert.Equal("TweezerTip", Find("UniBrow1").transform.parent.name);
		// Half a second after the grab, the hair hangs from the tweezer tip and the tray stands at
		// x = -2.2.
		Assert.Equal(-2.2f, Find("Tray").transform.position.x, 3);
		Run("move Tray", "wait 1");
		Assert.InRange(Bar(), 0.35f, 0.37f);
		Run(Tweezer.Skip(5).Take(4).ToArray());
		Assert.InRange(Bar(), 0.7f, 0.73f);
		Assert.False(Unlocked("Wax"));
		Run(Tweezer.Skip(9).ToArray());
		Assert.True(Unlocked("Wax"));
		Assert.False(Unlocked("Tweezer"));
		Assert.NotNull(Find("WaxHint"));
	}

	[Fact]
	public void TrayWithNoHairChangesNothing()
	{
		Select(0);
		// After the first hair, going back to the tray by way of the shelf carries nothing, so the
		// bar stays near 0.36 and the tray keeps a single child.
		Run("press Tweezer", "move UniBrow1", "wait 0.1", "move Tray", "wait 1", "move TweezerShelf", "move Tray", "wait 1");
		Assert.InRange(Bar(), 0.35f, 0.37f);
		Assert.Equal(1, Find("Tray").transform.childCount);
		Assert.False(Unlocked("Wax"));
	}

	[Fact]
	public void WaxFillsBothCreamsThenTheStripIsPulled()
	{
		PlayThrough(1);
		Run("press Wax", "move WaxCreamRight", "wait 2.5");
		Assert.True(Find("WaxCreamRight").GetComponent<UITexture>().alpha > 1);
		// One of the two creams done gives a bar of 0.5.
		Assert.Equal(0.5f, Bar(), 1);
		Assert.Null(Find("WaxRemoverRight"));
		Run("move WaxCreamLeft", "wait 2.5", "release", "wait 1");
		Assert.NotNull(Find("WaxRemoverRight"));
		Assert.NotNull(Find("FacialHairRight"));
		Run("wait 2.5");
		Assert.Null(Find("FacialHairRight"));
		// The strip turns draggable and its collider is on only once the facial hair is gone.
		Assert.True(Find("WaxRemoverRight").GetComponent<UIDragObject>().enabled);
		Assert.True(Unlocked("WaxRemoverRight"));
	}

	[Fact]
	public void StripsFillTheirTargetsAndRideTheTrayAway()
	{
		PlayThrough(2);
		Run("press WaxRemoverRight", "move DummyProgressRight", "wait 3");
		Assert.Null(Find("DummyProgressRight"));
		Run("move Tray", "wait 2", "release");
		Assert.Null(Find("WaxRemoverRight"));
		// A finished strip rides the tray to x = -3 and is then no longer found; the next strip
		// unlocks after the 3.5 s wait.
		Assert.Equal(-3f, Find("Tray").transform.position.x, 3);
		Run("wait 3.5");
		Assert.True(Unlocked("WaxRemoverLeft"));
		Assert.False(Unlocked("EarBud"));
		Run(Strips.Skip(7).ToArray());
		Assert.Null(Find("WaxRemoverLeft"));
		Assert.True(Unlocked("EarBud"));
	}

	[Theory]
	[InlineData("EarRight", "EarLeftFirst")]
	[InlineData("EarLeftFirst", "EarRight")]
	public void EarBudCleansBothEarsInEitherOrder(string first, string second)
	{
		PlayThrough(3);
		Run("press EarBud", "move " + first, "wait 4.5", "release", "wait 0.5");
		Assert.Null(Find(first));
		// After the first ear, the bud goes back to the height of its shelf, and the next tool
		// stays locked until the second ear is clean.
		Assert.Equal(Find("EarBudShelf").transform.position.y, Find("EarBud").transform.position.y, 3);
		Assert.False(Unlocked("EyeDroper"));
		Run("press EarBud", "move " + second, "wait 4.5", "release", "wait 1");
		Assert.Null(Find(second));
		Assert.True(Unlocked("EyeDroper"));
	}

	[Fact]
	public void EyeDroperFadesBothRedSpots()
	{
		PlayThrough(4);
		Run("press EyeDroper", "move ReddnessRight", "wait 2");
		// Two of the five seconds leave the spot partly faded, strictly between 0.01 and 0.99
		// alpha.
		Assert.InRange(Find("ReddnessRight").GetComponent<UITexture>().alpha, 0.01f, 0.99f);
		Run("wait 3", "release", "wait 1");
		Assert.Null(Find("ReddnessRight"));
		Assert.False(Unlocked("PimplePopper"));
		Run(EyeDroper.Skip(5).ToArray());
		Assert.Null(Find("ReddnessLeft"));
		Assert.Contains("sound: EyeDroperApplySound", Printed());
		Assert.True(Unlocked("PimplePopper"));
	}

	[Fact]
	public void PimplePopperPopsFourThenTheLiceCanBeTapped()
	{
		PlayThrough(5);
		// From here, one of the four moves would end in a frame with no physics step of its own.
		Run("wait 0.05");
		// One pimple is still left, so Megnify must not appear yet.
		Run(Popper.Take(4).ToArray());
		Run("wait 0.1");
		Assert.Null(Find("Megnify"));
		Run(Popper.Skip(4).ToArray());
		Assert.All(new[] { "Pimple1", "Pimple2", "Pimple3", "Pimple4" }, pimple => Assert.Null(Find(pimple)));
		Assert.NotNull(Find("Megnify"));
		Assert.True(Find("HairLice1").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void LiceScreenBackToPlayScreenWithOnlyNext()
	{
		PlayThrough(6);
		// HairLice1's collider, enabled by the last care step, leads to the lice screen 1.2 s
		// after the tap.
		Run("tap HairLice1", "wait 1.2");
		Assert.NotNull(Panel<LiceKillingScene>());
		Run(Lice.Skip(2).ToArray());
		Assert.NotNull(Panel<PlayScreen>());
		Assert.NotNull(Find("Next"));
		Assert.Null(Find("Table"));
		Assert.Null(Find("Face"));
	}

	[Fact]
	public void DeadLouseCannotBeTappedAgain()
	{
		Select(0);
		// The second tap on the dead louse finds nothing to touch, so GameManager's kill count
		// stays at 1.
		Run("call PlayScreen MegnifyFinished", "wait 1.2", "tap Lice1", "wait 0.5", "tap Lice1", "wait 0.5");
		Assert.Contains("nothing to touch: Lice1", Printed());
		Assert.Equal("deadLice", Texture("Lice1"));
		Assert.Equal(1, Singleton<GameManager>.Instance.licekillednumber);
	}

	[Fact]
	public void FinalScreenCelebratesAndItsButtonsWork()
	{
		Select(0);
		Run(Lice);
		Run("tap Next", "wait 1.1");
		Assert.Equal("eyeClosedRight", Texture("EyeRight"));
		Run("wait 0.9");
		Assert.Equal("eyeOpenRight", Texture("EyeRight"));
		Assert.Equal("0", Texture("Girl"));
		Assert.Contains("particles: EmitCelebrationParticle", Printed());
		FinalScreen final = Panel<FinalScreen>();
		Assert.Single(final.stars, star => star.activeSelf);
		int light = Array.FindIndex(final.lights, l => l.activeSelf);
		Run("wait 0.5");
		// The lit light moves on by one every half second and wraps after ten, e.g. from index 9
		// to 0.
		Assert.Equal((light + 1) % 10, Array.FindIndex(final.lights, l => l.activeSelf));
		Run("tap MoreGames", "tap Share");
		Assert.Contains("ad: more apps", Printed());
		Assert.Contains("share: Hey, Checkout this awesome game, its just amazing.", Printed());
		Run("tap Home");
		Assert.NotNull(Panel<MainMenuPanel>());
	}

	[Fact]
	public void GameOverAdWaitsFiveSecondsFirstThenFour()
	{
		Select(0);
		// The first game-over ad is still absent at 4.9 s and present at 5.1 s. After going back
		// through CharacterSelection, the next one is absent at 3.9 s and present at 4.1 s.
		Run("call PlayScreen OnNextButtonClicked", "wait 4.9");
		Assert.DoesNotContain("ad: GAMEOVER", Printed());
		Run("wait 0.2");
		Assert.Contains("ad: GAMEOVER", Printed());
		Run("tap CharacterSelection", "wait 3.1");
		Assert.NotNull(Panel<SelectionScreenPanel>());
		Assert.Contains("ad: MAINMENU", Printed());
		Run("tap Character1", "wait 1.6", "call PlayScreen OnNextButtonClicked", "wait 3.9");
		Assert.Single(Printed().Split('\n'), line => line.StartsWith("ad: GAMEOVER"));
		Run("wait 0.2");
		Assert.Equal(2, Printed().Split('\n').Count(line => line.StartsWith("ad: GAMEOVER")));
	}

	[Fact]
	public void PauseStopsTimersTweensAndPhysics()
	{
		Select(0);
		// Pausing 0.05 s after the grab leaves the tray mid-move between -2.9 and -2.3. With
		// timeScale 0, the stub's Time.deltaTime, timeScale / 60, is 0, so nothing moves and
		// neither the tray drop nor the lice screen happens until the game is unpaused.
		Run("press Tweezer", "move UniBrow1", "wait 0.05", "call GameManager PauseGame");
		Transform tray = Find("Tray").transform;
		float x = tray.position.x;
		Assert.InRange(x, -2.9f, -2.3f);
		Run("move Tray", "call PlayScreen MegnifyFinished", "wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(x, tray.position.x);
		Assert.Equal("TweezerTip", Find("UniBrow1").transform.parent.name);
		Assert.NotNull(Panel<PlayScreen>());
		Run("call GameManager UnPauseGame", "wait 0.3");
		Assert.Equal(-2.2f, tray.position.x, 3);
		Assert.Same(tray, Find("UniBrow1").transform.parent);
		Run("wait 0.8");
		Assert.NotNull(Panel<LiceKillingScene>());
	}

	[Fact]
	public void SoundManagerMutesJinglesLoopsAndBackgrounds()
	{
		// InGameLoop is one source shared by the ear-bud and wax loops: ear-bud sets volume 0.05
		// and wax sets it back to 1.
		AudioSource loop = Find("InGameLoop").GetComponent<AudioSource>();
		Run("call SoundManager PlayMuteSound", "call SoundManager PlayLevelCompleteSound");
		Assert.True(Music().mute);
		Assert.DoesNotContain("levelSuccessSound", Printed());
		Run("call SoundManager PlayUnMuteSound", "call SoundManager PlayLevelCompleteSound");
		Assert.Contains("sound: levelSuccessSound", Printed());
		Run("call SoundManager PlayEarBudSound");
		Assert.Equal("cottonBudApplySound", loop.clip.name);
		Assert.Equal(0.05f, loop.volume);
		Run("call SoundManager PlayWaxSound");
		Assert.Equal("waxApplySound", loop.clip.name);
		Assert.Equal(1f, loop.volume);
		Assert.True(loop.isPlaying);
		// The background switch changes the clip but prints no sound line for it.
		Run("call SoundManager PlayBackgroundSound");
		Assert.Equal("gameBGSound", Music().clip.name);
		Assert.DoesNotContain("gameBGSound", Printed());
	}

	[Fact]
	public void SetLightsDepthRaisesTheLightPanel()
	{
		Select(0);
		Run("call PlayScreen SetLightsDepth");
		// SetLightsDepth puts the light panel at depth 15.
		Assert.Equal(15, Find("LightPanel").GetComponent<UIPanel>().depth);
	}
}
