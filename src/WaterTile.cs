using UnityEngine;

// Make sure water script is executed in edit mode
[ExecuteInEditMode]
public class WaterTile : MonoBehaviour
{
	public PlanarReflection reflection;
	public WaterBase waterBase;

	public void Start ()
	{
		AcquireComponents();
	}
	
	/// <summary>
	/// Keeps components already set in the Inspector. Otherwise each one is taken from the parent
	/// if there is one, else from this object.
	/// </summary>
	void AcquireComponents()
	{
		if (!reflection)
		{
			if (transform.parent)
				reflection = transform.parent.GetComponent<PlanarReflection>();
			else
				reflection = transform.GetComponent<PlanarReflection>();
		}

		if (!waterBase)
		{
			if (transform.parent)
				waterBase = transform.parent.GetComponent<WaterBase>();
			else
				waterBase = transform.GetComponent<WaterBase>();
		}
	}

	// This is called when it's known that the object will be rendered by some
	// camera. We render reflections / refractions and do other updates here.
	// Because the script executes in edit mode, reflections for the scene view
	// camera will just work!
	public void OnWillRenderObject()
	{
		// Either component may be missing, and each is told about this tile only when it was
		// found.
		if (reflection)
			reflection.WaterTileBeingRendered(transform, Camera.current);
		if (waterBase)
			waterBase.WaterTileBeingRendered(transform, Camera.current);
	}

}
