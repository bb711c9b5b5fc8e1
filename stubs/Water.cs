// Stand-ins for the engine maker's water renderer: nothing is rendered; each logs the tile and
// the camera it is told about.
using UnityEngine;

public class PlanarReflection : MonoBehaviour
{
	public void WaterTileBeingRendered (Transform tile, Camera camera)
	{
		Debug.Log ($"PlanarReflection: {tile.name} rendered by {camera.name}");
	}
}

public class WaterBase : MonoBehaviour
{
	public void WaterTileBeingRendered (Transform tile, Camera camera)
	{
		Debug.Log ($"WaterBase: {tile.name} rendered by {camera.name}");
	}
}
