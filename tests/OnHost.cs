using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts on a cleared scene and does the host's part itself.
public abstract class OnHost
{
	protected OnHost ()
	{
		Host.Reset ();
	}

	// A trigger message with the zone's collider, as the physics engine sends it.
	protected static void Send (Component to, string message, Transform zone)
	{
		to.gameObject.SendMessage (message, zone.GetComponent<Collider> ());
	}

	protected static string Log (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True ((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");
	}

	protected static bool Shown (Transform transform)
	{
		return transform.gameObject.activeSelf;
	}
}
