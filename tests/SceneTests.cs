/*
 * Checks the smaller scene scripts on a reset host. Each test builds only the GameObjects it
 * needs, steps the host to run their updates, and reads results from transforms, PlayerPrefs, the
 * loaded level name, or console output captured by Log.
 */
using UnityEngine;
using Xunit;

public class SceneTests : OnHost
{
	[Fact]
	public void SplashResetsTheCountersAndLoadsMainAfterFiveSeconds ()
	{
		PlayerPrefs.SetInt ("LevelCB", 3);
		PlayerPrefs.SetInt ("CBGameOver", 2);
		new GameObject ("Splash").AddComponent<splash> ();
		// A zero step runs startup only, so the counters are reset and sleep is disabled before
		// any time passes.
		Host.Step (0);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelCB"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CBGameOver"));
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// The level changes at exactly 5 seconds: nothing is loaded at 4.9, and Main is loaded
		// after another 0.1.
		Host.Step (4.9f);
		Assert.Equal ("", Application.loadedLevelName);
		Host.Step (0.1f);
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void HelpDialogsShowInOrder ()
	{
		help helper = new GameObject ("Help").AddComponent<help> ();
		helper.helpDailog1 = Level.Child (helper.transform, "Help1").transform;
		helper.helpDailog2 = Level.Child (helper.transform, "Help2").transform;
		helper.helpDailog2.gameObject.SetActive (false);
		helper.Help1Ok ();
		Assert.False (Shown (helper.helpDailog1));
		Assert.True (Shown (helper.helpDailog2));
		helper.Help2Ok ();
		Assert.False (Shown (helper.helpDailog2));
	}

	[Fact]
	public void ArrowFacesItsGoal ()
	{
		arrow pointer = new GameObject ("Arrow").AddComponent<arrow> ();
		pointer.goal = new GameObject ("Goal").transform;
		// A goal at (3, 0, 3) seen from the origin gives a forward of (0.7071, 0, 0.7071), a
		// 45-degree turn.
		pointer.goal.position = new Vector3 (3, 0, 3);
		Host.Step (0.1f);
		Near (new Vector3 (0.7071f, 0, 0.7071f), pointer.transform.forward);
	}

	[Fact]
	public void MapSpriteLiesFlatUnderThePlayer ()
	{
		Transform sprite = new GameObject ("PlayerSprite").transform;
		sprite.position = new Vector3 (0, 5, 0);
		Transform player = new GameObject ("Player").AddComponent<stickwith> ().transform;
		player.position = new Vector3 (2, 0, 3);
		player.eulerAngles = new Vector3 (0, 30, 0);
		// The sprite is expected to take the player's x and z (2, 3) but keep its height of 5,
		// lying flat with its up along the player's forward.
		Host.Step (0.1f);
		Near (new Vector3 (2, 5, 3), sprite.position);
		Near (Vector3.up, sprite.forward);
		Near (player.forward, sprite.up);
	}

	[Fact]
	public void SinceTimeFollowsTheClock ()
	{
		new GameObject ("Clock").AddComponent<timeSinceStart> ();
		// The two steps add up: 0.5 + 0.25 gives 0.75.
		Host.Step (0.5f);
		Host.Step (0.25f);
		Assert.Equal (0.75f, timeSinceStart.SinceTime);
	}

	[Fact]
	public void WaterTilesReportToTheirRenderers ()
	{
		GameObject water = new GameObject ("Water");
		PlanarReflection reflection = water.AddComponent<PlanarReflection> ();
		water.AddComponent<WaterBase> ();
		// Tile sits under the object with both water components and reports to both. Own has only
		// its reflection set and reports to that alone, and Bare has neither and logs nothing.
		WaterTile tile = Level.Child (water.transform, "Tile").AddComponent<WaterTile> ();
		WaterTile own = new GameObject ("Own").AddComponent<WaterTile> ();
		own.reflection = reflection;
		WaterTile bare = new GameObject ("Bare").AddComponent<WaterTile> ();
		Camera.current = new GameObject ("MainCamera").AddComponent<Camera> ();
		Host.Step (0.1f);
		Assert.Equal ("PlanarReflection: Tile rendered by MainCamera\nWaterBase: Tile rendered by MainCamera\nPlanarReflection: Own rendered by MainCamera\n", Log (() => {
			foreach (WaterTile rendered in new [] { tile, own, bare })
				rendered.gameObject.SendMessage ("OnWillRenderObject");
		}));
	}

	[Fact]
	public void HouseAdShowsOnceReadyAndOpensItsOwnSlot ()
	{
		// Until the backscreen ad is ready, no texture is set and a click logs nothing.
		IAS_Manager.Instance.Backscreen_IASReady = false;
		GameObject board = new GameObject ("Board");
		GUITexture texture = board.AddComponent<GUITexture> ();
		IAS_Handler_On_Sprite ad = board.AddComponent<IAS_Handler_On_Sprite> ();
		ad.bannerID = 2;
		ad.backscreen_ad = true;
		Host.Step (0.1f);
		Assert.Null (texture.texture);
		Assert.Equal ("", Log (() => board.SendMessage ("OnClick")));
		IAS_Manager.Instance.Backscreen_IASReady = true;
		Host.Step (0.1f);
		Assert.Equal ("backscreen/2", texture.texture.name);
		Assert.Equal ("OpenURL http://localhost/ias/backscreen/2\n", Log (() => board.SendMessage ("OnClick")));
		// The opened slot follows backscreen_ad at click time, with no step in between, and banner
		// ID 0 opens nothing.
		ad.backscreen_ad = false;
		Assert.Equal ("OpenURL http://localhost/ias/main/2\n", Log (() => board.SendMessage ("OnClick")));
		ad.bannerID = 0;
		Assert.Equal ("", Log (() => board.SendMessage ("OnClick")));
	}

	[Fact]
	public void AdmobButtonsAskForTheirAds ()
	{
		GameObject buttons = new GameObject ("Buttons");
		buttons.AddComponent<UIActions> ();
		string Click (string label)
		{
			// Host.click sets which button label the GUI reports as pressed during this OnGUI
			// call, and null presses none.
			Host.click = label;
			return Log (() => buttons.SendMessage ("OnGUI"));
		}
		Assert.Equal ("AdmobAd: banner CUSTOM_BOX_300_250 at SMART_BOTTOM\n", Click ("Admob Banner"));
		Assert.Equal ("AdmobAd: interstitial, show False\n", Click ("Admob Interstitial"));
		Assert.Equal ("", Click (null));
		Assert.Equal (5, GUI.matrix.m00);
	}

	[Fact]
	public void RewardedVideoShowsOnlyOnceInitialized ()
	{
		WatchRewardedAd reward = new GameObject ("Reward").AddComponent<WatchRewardedAd> ();
		// Before the first step the ad service is not yet initialized, so showing logs nothing.
		Assert.Equal ("", Log (reward.ShowRewardedAd));
		Host.Step (0.1f);
		Assert.Equal ("Advertisement: showing rewardedVideo\nThe ad was successfully shown.\n", Log (reward.ShowRewardedAd));
	}
}
