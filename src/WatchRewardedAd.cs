/*
 * Initializes Unity Ads on start, then on request plays the "rewardedVideo" placement and logs
 * whether it finished, was skipped or failed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchRewardedAd : MonoBehaviour
{
	public Transform DiamondEffect;

	void Start () {
		Advertisement.Initialize ("YOUR_GAME_ID", false);
	}
	public void ShowRewardedAd()
	{
		// If the placement isn't ready yet, the request is dropped silently, and no result is
		// logged.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			
			
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			
			
			break;
		}
	}
}
