using UnityEngine;

public class UIActions : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		// Scales all GUILayout drawing below by five on each axis, so button size and position
		// grow fivefold.
		GUI.matrix = Matrix4x4.Scale(new Vector3(5f, 5f, 5f));
		if(GUILayout.Button("Admob Banner"))
		{
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.CUSTOM_BOX_300_250, AdmobAd.AdLayout.SMART_BOTTOM);
		}
		
		if(GUILayout.Button("Admob Interstitial"))
		{
			AdmobAd.Instance().LoadInterstitialAd(false);
		}
	}
	
}
