// Stand-in for the house-ad (IAS) service's client: nothing is downloaded; each slot gets a blank
// texture and a URL that name its pool and slot.
using UnityEngine;

public class IAS_Manager
{
	internal static IAS_Manager instance;

	public static IAS_Manager Instance { get { return instance ??= new IAS_Manager (); } }

	public bool Main_IASReady = true, Backscreen_IASReady = true;

	public Texture GetAdTexture (int bannerID, bool backscreen)
	{
		return bannerID < 1 ? null : new Texture2D { name = Slot (bannerID, backscreen) };
	}

	public string GetAdURL (int bannerID, bool backscreen)
	{
		return bannerID < 1 ? string.Empty : "http://localhost/ias/" + Slot (bannerID, backscreen);
	}

	static string Slot (int bannerID, bool backscreen)
	{
		return (backscreen ? "backscreen/" : "main/") + bannerID;
	}
}
