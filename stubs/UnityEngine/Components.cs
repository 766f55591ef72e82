// Stand-in for Unity's built-in components (rendering, animation, audio, camera, canvas): they
// keep the state the code sets; nothing is drawn or played. Animations end at once, but an
// Animator's state runs its clip for a second, then raises the clip's events and goes on to the
// next state, as the controller asset listed in EnginePlayer.AnimationEvents says.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public class ParticleSystem : Component
	{
		public void Play(bool withChildren) { }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public struct AnimatorStateInfo
	{
		internal int m_Hash;

		public bool IsName(string name) { return Animator.StringToHash(name) == m_Hash; }
		public float normalizedTime { get { return 1f; } }
	}

	public class Animator : Behaviour
	{
		const float kClipLength = 1f;
		int m_State;
		string m_Playing;
		float m_Time;

		public float speed { get; set; } = 1f;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController();

		public static int StringToHash(string name)
		{
			int h = 0;
			foreach (char c in name ?? "")
			{
				h = h * 31 + c;
			}
			return h;
		}

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { PlayInFixedTime(stateName); }

		// The clips are assets: a state played is a clip of one second, which the controller lists
		// from then on.
		public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = 0f)
		{
			m_State = StringToHash(stateName);
			m_Playing = stateName;
			m_Time = fixedTime;
			if (runtimeAnimatorController != null && !runtimeAnimatorController.animationClips.Any(c => c.name == stateName))
			{
				runtimeAnimatorController.animationClips = runtimeAnimatorController.animationClips.Append(new AnimationClip { name = stateName, length = 1f }).ToArray();
			}
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_Hash = m_State }; }

		// Called each frame while active: at the end of the playing state's clip, the state that
		// follows it (if any) starts, then the clip's events call their methods on this object's
		// scripts, as Unity's animation events do. The controller is named by a component beside
		// the animator: "Type/state".
		internal void Advance(float seconds)
		{
			if (m_Playing == null || (m_Time += seconds * speed) < kClipLength)
			{
				return;
			}
			string ended = m_Playing;
			m_Playing = null;
			foreach (Component c in gameObject.m_components.ToArray())
			{
				string key = c.GetType().Name + "/" + ended;
				if (EnginePlayer.AnimationNext.TryGetValue(key, out string next))
				{
					PlayInFixedTime(next);
				}
				if (EnginePlayer.AnimationEvents.TryGetValue(key, out string[] events))
				{
					foreach (string name in events)
					{
						foreach (MonoBehaviour mb in gameObject.m_components.OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToArray())
						{
							Engine.Call(mb, name);
						}
					}
				}
			}
		}
	}

	public class Camera : Behaviour
	{
		public static Camera[] allCameras
		{
			get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); }
		}

		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; } = true;
		public int cullingMask { get; set; } = -1;

		float Scale { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
		public Vector3 WorldToViewportPoint(Vector3 p) { return ScreenToViewportPoint(WorldToScreenPoint(p)); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(ViewportToScreenPoint(p)); }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Scale, c.y + (p.y - Screen.height / 2f) * Scale, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / Scale + Screen.width / 2f, (p.y - c.y) / Scale + Screen.height / 2f, p.z - c.z);
		}
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public float scaleFactor { get; set; } = 1f;
	}

	public class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		bool m_Playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return m_Playing && loop; } }

		public void Play() { m_Playing = true; }
		public void PlayDelayed(float delay) { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void UnPause() { m_Playing = true; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public class GUIText : Behaviour
	{
	}

	public class ScriptableObject : Object
	{
	}
}
