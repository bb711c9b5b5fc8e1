// Stand-in for the Unity engine's components: the animator's parameters and layer states, sound,
// body, camera and GUI. Nothing is animated, played or drawn; the host plays states and clicks.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Component
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		readonly Dictionary<int, string> states = new Dictionary<int, string> ();
		readonly Dictionary<int, float> weights = new Dictionary<int, float> ();

		T Get<T> (string name)
		{
			return parameters.TryGetValue (name, out object value) ? (T)value : default;
		}

		public void SetBool (string name, bool value) { parameters [name] = value; }
		public bool GetBool (string name) { return Get<bool> (name); }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public float GetFloat (string name) { return Get<float> (name); }
		public void SetInteger (string name, int value) { parameters [name] = value; }
		public int GetInteger (string name) { return Get<int> (name); }
		/// <summary>
		/// Stays set here; Unity clears a trigger once a transition uses it.
		/// </summary>
		public void SetTrigger (string name) { SetBool (name, true); }
		public void SetLayerWeight (int layer, float weight) { weights [layer] = weight; }
		public float GetLayerWeight (int layer) { return weights.GetValueOrDefault (layer); }
		public void Play (string stateName, int layer) { states [layer] = stateName; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer)
		{
			return new AnimatorStateInfo (states.GetValueOrDefault (layer, "Default"));
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo (string state)
		{
			this.state = state;
		}

		public bool IsName (string name)
		{
			return name == state;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float pitch = 1, volume = 1;

		public void PlayOneShot (AudioClip clip)
		{
			// Only logs the clip's name; Unity plays the sound.
			Debug.Log ($"{name} plays {clip?.name} at pitch {pitch}");
		}
	}

	public class Collider : Component
	{
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce (Vector3 force, ForceMode mode)
		{
			// Adds force / mass for every mode, even when isKinematic is set; Unity's Impulse does
			// the same, but a kinematic body ignores forces.
			velocity += force / mass;
		}
	}

	public class Camera : Component
	{
		public static Camera current;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Component
	{
		public Texture texture;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
	}

	public static class GUILayout
	{
		public static bool Button (string text)
		{
			return text == Host.click;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
