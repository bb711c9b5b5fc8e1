// Stand-in for the touch stick of the engine maker's Standard Assets: the host sets each axis.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string name)
		{
			return axes.GetValueOrDefault (name);
		}

		public static void SetAxis (string name, float value)
		{
			axes [name] = value;
		}
	}
}
