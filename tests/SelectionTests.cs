/*
 * Drives the level selection scene through Open, which loads it, finds its script and runs one
 * frame while capturing the console, so ad calls can be asserted from the log. Tests seed
 * UnLockedLevels in PlayerPrefs, tap pictures or send button messages. They then check the saved
 * LevelNo, the loading panel and the loaded scene index.
 */
using System;
using UnityEngine;
using Xunit;

public class SelectionTests : SceneTest
{
	LevelSelectionSceneScript script;

	// Opens the selection scene and runs its first frame; returns what was logged.
	string Open () => Logged (() => {
		Host.Load (Scenes.Selection);
		script = GameObject.Find ("LevelSelection").GetComponent<LevelSelectionSceneScript> ();
		Host.Step (0.1f);
	});

	/// <summary>
	/// Maps each object to its activeSelf so all ten lock states compare as one array.
	/// </summary>
	static bool[] Shown (GameObject[] objects) => Array.ConvertAll (objects, o => o.activeSelf);

	[Fact]
	public void OpeningLoadsAndShowsTheInterstitialAndLocksTheClosedLevels ()
	{
		var log = Open ();
		Assert.Contains ("load " + MoPubAds._interstitialOnSelectionId, log);
		Assert.Contains ("show " + MoPubAds._interstitialOnSelectionId, log);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnLockedLevels"));
		// With nothing saved, opening stores level 1 and one unlocked level, so only the first
		// lock is hidden; with 3 unlocked, the first three locks are hidden.
		Assert.Equal (new [] { false, true, true, true, true, true, true, true, true, true }, Shown (script.Locks));

		PlayerPrefs.SetInt ("UnLockedLevels", 3);
		Open ();
		Assert.Equal (new [] { false, false, false, true, true, true, true, true, true, true }, Shown (script.Locks));
	}

	[Fact]
	public void TappingAnUnlockedPictureSavesItsLevelAndLoadsItsScene ()
	{
		PlayerPrefs.SetInt ("UnLockedLevels", 2);
		Open ();
		var loading = script.loading;
		Host.Tap (Scenes.Picture (1));
		Host.Step (0.1f);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNo"));
		Assert.True (loading.activeSelf);
		// Picture 1 is the second level, so LevelNo 2 is saved and scene index 3 loads.
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void TappingALockedPictureOrEmptySpaceLoadsNothing ()
	{
		Open ();
		Host.Tap (Scenes.Picture (1));
		Host.Step (0.1f);
		// A tap at (1, 5, 0) hits no picture, and with only level 1 unlocked, picture 1 is locked,
		// so neither tap changes the scene, LevelNo or loading panel.
		Host.Tap (new Vector3 (1, 5, 0));
		Host.Step (0.1f);
		Assert.Equal (Scenes.Selection, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.False (script.loading.activeSelf);
	}

	[Fact]
	public void EachLevelButtonAndSelectSaveTheLevelAndLoadTheNextScene ()
	{
		var buttons = new [] { "levelOneClick", "levelTwoClick", "levelThreeClick", "levelFourClick", "levelFiveClick",
			"levelSixClick", "levelSevenClick", "levelEightClick", "levelNineClick", "levelTenClick", "SelectBtnClick" };
		for (int i = 0; i < buttons.Length; i++) {
			Open ();
			var music = script.GetComponent<AudioSource> ();
			var loading = script.loading;
			var log = Logged (() => script.gameObject.SendMessage (buttons [i]));
			Host.Step (0.1f);
			// The ten level buttons map to levels 1 to 10, and SelectBtnClick, at i = 10, maps to
			// level 1.
			Assert.Equal (i % 10 + 1, PlayerPrefs.GetInt ("LevelNo"));
			Assert.True (loading.activeSelf);
			Assert.Equal (Scenes.Gameplay, Application.loadedLevel);
			// Select keeps the banner and the music, like the first commit's SelectBtnClick.
			Assert.Equal (i < 10, log.Contains ("hide banner True"));
			Assert.Equal (i == 10, music.isPlaying);
		}
	}

	[Fact]
	public void BackLoadsThePreviousSceneHalfASecondLater ()
	{
		Open ();
		script.BackBtnClick ();
		// Back waits between 0.4 and 0.6 seconds, then loads the scene one index below the
		// selection scene.
		Scenes.Run (0.4f);
		Assert.Equal (Scenes.Selection, Application.loadedLevel);
		Scenes.Run (0.2f);
		Assert.Equal (Scenes.Selection - 1, Application.loadedLevel);
	}
}
