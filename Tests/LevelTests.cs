/*
 * Checks the level scripts by running frames on the simulated clock and asserting on labels,
 * overlays, statics and saved prefs. The constructor resets the scene, the clock and the prefs
 * file before each test. The LanguageDataConnector and TouchControls statics survive that reset,
 * so each test sets whatever statics it relies on. RunTo advances whole frames until a target
 * time, and StoreBest saves a highscore before a round is laid out.
 */
using UnityEngine;
using Xunit;

// The engine stand-in's scene and clock are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	/// <summary>
	/// xUnit builds a new instance for each fact, so every test starts with an empty scene at time
	/// 0 and no saved prefs.
	/// </summary>
	public LevelTests()
	{
		Engine.Reset();
	}

	/// <summary>
	/// Frames add 0.02 s, so this stops at the first frame at or past the target; RunTo(0.5f) takes
	/// about 25 frames.
	/// </summary>
	static void RunTo(float time)
	{
		while (Time.time < time)
			Engine.Frame();
	}

	/// <summary>
	/// The best is saved through its own Serializer before the round's Serializer exists, so the
	/// round starts out reading it.
	/// </summary>
	static void StoreBest(int best)
	{
		var saved = (Serializer)new GameObject("Saved").AddComponent(typeof(Serializer));
		saved.SetHighscore(best);
		saved.SaveData();
	}

	[Fact]
	public void RoundCountsDownThenScoresANewBest()
	{
		StoreBest(100);
		// Arguments: a 5-second round, 150 points, 4 hits, combo sum 3.
		var (end, reach) = Program.Lay(5, 150, 4, 3);
		var prepare = end.GetComponent<PrepareLevel>();
		var timer = end.GetComponent<Timer>();
		// Timeline: Get Ready appears near 1 s, Set near 2 s and Go near 3 s. The 5-second clock
		// starts near 4 s, so it shows 00:02 at 6.5 s and ends between 8.9 and 9.1 s.
		RunTo(0.5f);
		Assert.Equal("Reach more than 100 points", reach.text);
		Assert.Equal("Time : 00:05", timer.guiTimer.text);
		Assert.False(prepare.GetReady.activeSelf);
		RunTo(1.5f);
		Assert.True(prepare.GetReady.activeSelf);
		RunTo(2.5f);
		Assert.False(prepare.GetReady.activeSelf);
		Assert.True(prepare.Set.activeSelf);
		RunTo(3.5f);
		Assert.False(prepare.Set.activeSelf);
		Assert.True(prepare.GO.activeSelf);
		RunTo(6.5f);
		Assert.False(prepare.GO.activeSelf);
		Assert.Equal("Time : 00:02", timer.guiTimer.text);
		RunTo(8.9f);
		Assert.False(end.completed);
		RunTo(9.1f);
		Assert.True(end.completed);
		// 162 = 150 points + 4 hits × combo sum 3; the timer test gives the same rule, 10 + 2 × 3
		// = 16.
		Assert.Equal("162", end.scoreInfo.text);
		Assert.True(end.NewBest.activeSelf);
		Assert.Equal(162, PlayerPrefs.GetInt("Highscore", 0));
		Assert.False(end.control.enabled);
		Assert.False(end.GetComponent<PointsViewer>().pointsPanel.activeSelf);
		Assert.True(LanguageDataConnector.blockBonus);
	}

	[Fact]
	public void RoundThatTiesTheSavedBestKeepsIt()
	{
		// The round scores 162 again, so the stored best stays at 162 and NewBest stays hidden: a
		// tie is not a new best.
		StoreBest(162);
		var (end, _) = Program.Lay(5, 150, 4, 3);
		RunTo(9.1f);
		Assert.Equal("162", end.highscoreInfo.text);
		Assert.False(end.NewBest.activeSelf);
	}

	[Fact]
	public void TimerKeepsPausedTimeOutAndStampsItsEnd()
	{
		// With the timer off, the first frame blanks the timer label.
		LanguageDataConnector.timerOn = false;
		var go = new GameObject("MainScripts");
		var viewer = (PointsViewer)go.AddComponent(typeof(PointsViewer));
		viewer.pointsPanel = new GameObject("Points Panel");
		viewer.hitCount = 2;
		viewer.comboSum = 3;
		var timer = (Timer)go.AddComponent(typeof(Timer));
		timer.ptsViewer = viewer;
		timer.guiTimer = (UILabel)go.AddComponent(typeof(UILabel));
		timer.guiTimer.text = "Time : 02:00";
		Engine.Frame();
		Assert.Equal("", timer.guiTimer.text);

		TouchControls.points = 10;
		// EndTimer runs without a prior RunTimer, so curStrTime stays null.
		timer.EndTimer();
		Assert.Equal(16, TouchControls.points);
		Assert.Null(timer.curStrTime);

		// The timer is paused from 0 to 1 s and runs from 1 to 2 s, so about 1 s is counted; the
		// 0.05 tolerance allows for frame steps.
		timer.RunTimer();
		timer.PauseTimer(true);
		RunTo(1f);
		timer.PauseTimer(false);
		RunTo(2f);
		timer.CurrentTime();
		Assert.Equal(1f, timer.curTime, 0.05f);

		// The clock is set directly to 125.4 s after the start, which shows as 02:05; the fraction
		// is dropped.
		Time.time = timer.startTime + 125.4f;
		timer.EndTimer();
		Assert.Equal("02:05", timer.curStrTime);
	}

	[Fact]
	public void PrepareLevelClearsTheRoundAndReadsDamage()
	{
		// Every flag is set first, so the asserts show that the two calls clear them.
		LanguageDataConnector.endLevel = LanguageDataConnector.blockBonus = LanguageDataConnector.killedPinapple = true;
		LanguageDataConnector.timerOn = false;
		LanguageDataConnector.comboNo = LanguageDataConnector.maxScore = 7;
		var prepare = new PrepareLevel();
		prepare.ResetDefaults();
		prepare.PrepareAchievementsData();
		Assert.False(LanguageDataConnector.endLevel || LanguageDataConnector.blockBonus || LanguageDataConnector.killedPinapple);
		Assert.True(LanguageDataConnector.timerOn);
		Assert.Equal(0, LanguageDataConnector.comboNo + LanguageDataConnector.maxScore);
		// dmg is 1 while no "dmg" pref exists, because Reset deleted the prefs file; once 3 is
		// stored, it is read back.
		Assert.Equal(1, LanguageDataConnector.dmg);

		PlayerPrefs.SetInt("dmg", 3);
		prepare.ResetDefaults();
		Assert.Equal(3, LanguageDataConnector.dmg);
	}

	[Fact]
	public void StarsFollowTheScoreShare()
	{
		LanguageDataConnector.oneStar = 0.25f;
		LanguageDataConnector.twoStars = 0.5f;
		LanguageDataConnector.threeStars = 1f;
		LanguageDataConnector.maxScore = 0;
		var bar = new GameObject("Bar");
		var slider = (UISlider)bar.AddComponent(typeof(UISlider));
		var stars = (StarsProgresBar)bar.AddComponent(typeof(StarsProgresBar));
		stars.starOne = new GameObject("One");
		stars.starTwo = new GameObject("Two");
		stars.starThree = new GameObject("Three");
		Engine.Frame();
		// The x positions fit share × 350 − 175: 0.25 gives −87.5, 0.5 gives 0 and 1 gives 175.
		Assert.Equal(new Vector3(-87.5f, 0f, 0f), stars.starOne.transform.localPosition);
		Assert.Equal(new Vector3(0f, -50f, 0f), stars.starTwo.transform.localPosition);
		Assert.Equal(new Vector3(175f, 0f, 0f), stars.starThree.transform.localPosition);
		Assert.Equal(0f, slider.value);
		Assert.True(stars.starThree.activeSelf);

		LanguageDataConnector.maxScore = 100;
		LanguageDataConnector.acctualScore = 50;
		Engine.Frame();
		// 50 of 100 gives 0.5, which reaches the 0.25 and 0.5 thresholds but not 1, so only stars
		// one and two show.
		Assert.Equal(0.5f, slider.value);
		Assert.True(stars.starOne.activeSelf && stars.starTwo.activeSelf);
		Assert.False(stars.starThree.activeSelf);
	}

	[Fact]
	public void ScreenHelpersScaleWithTheScreen()
	{
		Screen.width = 800;
		Screen.height = 600;
		// On 800×600: x = 0.5 × 800 = 400, y = 0.25 × 600 = 150, width = 0.25 × 800 = 200, height
		// = 0.5 × 600 = 300.
		Assert.Equal(new Rect(400f, 150f, 200f, 300f), HelpClass.ScrRect(0.5f, 0.25f, 0.25f, 0.5f));
		Assert.Equal(new Rect(400f, 150f, 200f, 100f), HelpClass.ScrRect(0.5f, 0.25f, 0.25f, 1f, 0.5f));
		Assert.Equal(new Rect(400f, 150f, 200f, 200f), HelpClass.ScrRect(0.5f, 0.25f, 0.25f));
		// (500, 250) is the centre of the 200-wide square at (400, 150) from the line above.
		Assert.Equal(new Vector2(500f, 250f), HelpClass.ScrPos(0.5f, 0.25f, 0.25f));
		Assert.Equal(new Rect(300f, 75f, 200f, 200f), HelpClass.ScrRectCenter(0.5f, 0.25f, 0.25f));
		Assert.Equal(new Rect(300f, 150f, 200f, 400f), HelpClass.ScrRectCenter(0.5f, 0.5f, 0.25f, 0.5f));
		Assert.Equal(new Rect(300f, 150f, 200f, 300f), HelpClass.ScrRectCenter2(0.5f, 0.5f, 0.25f, 0.5f));
		Assert.Equal(new Rect(400f, 150f, 200f, 300f), HelpClass.ScrRectBottom(0.5f, 0.25f, 0.25f, 0.5f));
	}

	[Fact]
	public void ClipPlaysThenItsObjectGoes()
	{
		// A 0.5 s clip at pitch 1.5 lasts about 0.33 s, so its object is still found at 0.3 s and
		// gone by 0.36 s.
		var clip = new AudioClip { length = 0.5f };
		var source = HelpClass.PlayAudioClip2D(clip, 1.5f, 0.8f);
		Assert.True(source.isPlaying);
		Assert.Same(clip, source.clip);
		Assert.Equal(1.5f, source.pitch);
		Assert.Equal(0.8f, source.volume);
		RunTo(0.3f);
		Assert.NotNull(GameObject.Find("Fast Audio 2D"));
		RunTo(0.36f);
		Assert.Null(GameObject.Find("Fast Audio 2D"));
	}

	[Fact]
	public void OneShotParticlesGoAfterTheirLifetime()
	{
		// Both systems have a 1-second lifetime, but only the non-looping one is removed by 1.1 s.
		foreach (bool loop in new[] { false, true })
		{
			var system = (ParticleSystem)new GameObject("Particles " + loop).AddComponent(typeof(ParticleSystem));
			system.loop = loop;
			system.startLifetime = 1f;
			system.gameObject.AddComponent(typeof(particlesDestroy));
		}
		RunTo(1.1f);
		Assert.Null(GameObject.Find("Particles False"));
		Assert.NotNull(GameObject.Find("Particles True"));
	}
}
