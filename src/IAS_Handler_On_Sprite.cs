using UnityEngine;

// Shows an ad texture on this object once IAS is ready and opens the ad's URL when the object is clicked.
public class IAS_Handler_On_Sprite : MonoBehaviour
{
	// The unique ID of the ad banner shown by this object.
	public int bannerID;

	// Whether this object shows a backscreen ad rather than a main ad.
	public bool backscreen_ad = false;
	
	private bool textureSet = false;

	void Start()
	{
		if (!textureSet)
		{
			LoadTexture();
		}
	}

	/// <summary>
	/// Retries every frame until a texture is assigned, because the ad data may become ready after
	/// Start has run.
	/// </summary>
	void Update()
	{
		if (!textureSet)
		{
			LoadTexture();
		}
	}

	void LoadTexture()
	{
		// Readiness is checked on the pool this object draws from, backscreen or main.
		if ((backscreen_ad && !IAS_Manager.Instance.Backscreen_IASReady) || (!backscreen_ad && !IAS_Manager.Instance.Main_IASReady))
			return;

		if (IAS_Manager.Instance.GetAdTexture(bannerID, backscreen_ad) != null)
		{
			GUITexture render = GetComponent<GUITexture>();
			render.texture = IAS_Manager.Instance.GetAdTexture(bannerID, backscreen_ad);
			textureSet = true;
		}
	}

	void OnClick()
	{
		if ((backscreen_ad && !IAS_Manager.Instance.Backscreen_IASReady) || (!backscreen_ad && !IAS_Manager.Instance.Main_IASReady))
			return;
		
		string URL = IAS_Manager.Instance.GetAdURL(bannerID, backscreen_ad);

		// An empty URL opens nothing.
		if (URL != string.Empty)
		{
			Application.OpenURL(URL);
		}
	}
}
