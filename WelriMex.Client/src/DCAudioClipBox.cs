/*
 * Loads the current scene's sound clips from the "sound" asset bundle into one static array and
 * returns them by enum value. The first block is allocated fresh, and each later block is appended
 * with Array.Resize. The start indexes recorded while loading tell each GetAudioClip overload
 * where its block begins. The array is shared by every caller until ResetSceneAudioClips clears
 * it.
 */
using UnityEngine;
using System.Collections;
using PelbeLor.Library;

public class DCAudioClipBox : MonoBehaviour 
{
	[SerializeField]
	private static AudioClip[] m_audioClips;

	private static int m_defaultAudioClipsLastIndex;
	private static int m_commonAudioClipLastIndex;

	/// <summary>
	/// Scene이 바뀌는 방식이 캐릭터 텍스쳐를 Destroy하고 만드는 방식이 아님.
	/// 사운드를 참조할 객체가 기존 것을 유지함. 관리를 위해 명시적으로 리셋.
	/// </summary>
	public static void ResetSceneAudioClips()
	{
		m_audioClips = null;
	}

	public void LoadAudioClips(System.Action<bool, float> taskDone)
	{
		StartCoroutine ("LoadAudioClipsCoroutine", taskDone);
	}

	private IEnumerator LoadAudioClipsCoroutine(System.Action<bool, float> taskDone)
	{
		// Order matters: the first block allocates the array and later blocks grow it, so their
		// offsets depend on what came before. Any other scene loads nothing, keeps the current
		// array and still reports completion.
		if (SceneManager.Instance.CurrentScene == SceneType.kGame
			|| SceneManager.Instance.CurrentScene == SceneType.kPvP
		   ) {
			yield return StartCoroutine ("LoadInGameAudioClips", taskDone);
			yield return StartCoroutine ("CommonAudioClips");
			yield return StartCoroutine ("LoadSlotMachineAudioClips", taskDone);
		} else if (SceneManager.Instance.CurrentScene == SceneType.kMain) {
			yield return StartCoroutine ("LoadLobbyAudioClips", taskDone);
			yield return StartCoroutine ("CommonAudioClips");
		}

		taskDone (true, 1);
	}

	private IEnumerator LoadInGameAudioClips(System.Action<bool, float> taskDone)
	{
		// Each index from 0 to 112 is cast to InGameAudioClipType, and that name is used as the
		// asset name, so the enum and the bundle must agree.
		int lastAudioClipIndex = 113;

		m_defaultAudioClipsLastIndex = lastAudioClipIndex;

		m_audioClips = null;
		m_audioClips = new AudioClip[lastAudioClipIndex];

		for(int index = 0; index < lastAudioClipIndex; ++index)
		{
			string soundName = ((InGameAudioClipType)index).ToString();
			m_audioClips[index] = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<AudioClip> ("sound", soundName);

			// Reports index/113 once per frame, from 0 up to about 0.99; the final 1 comes from
			// LoadAudioClipsCoroutine.
			taskDone(false, ((float)index / (float)lastAudioClipIndex));
			yield return null;
		}
	}

	private IEnumerator LoadLobbyAudioClips(System.Action<bool, float> taskDone)
	{
		int lastAudioClipIndex = 22;

		m_defaultAudioClipsLastIndex = lastAudioClipIndex;

		m_audioClips = null;
		m_audioClips = new AudioClip[lastAudioClipIndex];

		for(int index = 0; index < lastAudioClipIndex; ++index)
		{
			string soundName = ((LobbyAudioClipType)index).ToString();
			m_audioClips[index] = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<AudioClip> ("sound", soundName);
		}

		yield return null;

		// All 22 lobby clips load in one frame, so only a single 0.5 is reported.
		taskDone(false, 0.5f);
	}

	private IEnumerator CommonAudioClips()
	{
		int lastAudioClipIndex = 5;

		// Needs an array from an earlier block. Common clips start at the old length: 113 to 117
		// after in-game clips, or 22 to 26 after lobby clips.
		int beforeLastIndex = m_audioClips.Length;
		int currentLastIndex = m_audioClips.Length + lastAudioClipIndex;

		System.Array.Resize (ref m_audioClips, currentLastIndex);

		// The end of the common block is where slot-machine clips start, which is 118 in game or
		// PvP.
		m_commonAudioClipLastIndex = currentLastIndex;

		for(int index = beforeLastIndex; index < currentLastIndex; ++index)
		{
			string soundName = ((CommonAudioClip)(index - beforeLastIndex)).ToString();
			m_audioClips[index] = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<AudioClip> ("sound", soundName);

			yield return null;
		}
	}


	private IEnumerator LoadSlotMachineAudioClips(System.Action<bool, float> taskDone)
	{
		int lastAudioClipIndex = 14;

		int beforeLastIndex = m_audioClips.Length;
		int currentLastIndex = m_audioClips.Length + lastAudioClipIndex;

		System.Array.Resize (ref m_audioClips, currentLastIndex);

		for(int index = beforeLastIndex; index < currentLastIndex; ++index)
		{
			string soundName = ((SlotMachineAudioClipType)(index - beforeLastIndex)).ToString();
			m_audioClips[index] = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<AudioClip> ("sound", soundName);

			yield return null;
		}
	}

	public static AudioClip GetAudioClip(InGameAudioClipType type)
	{
		if (m_audioClips == null) {
			return null;
		}
		// In-game and lobby clips share the start of the array, so only the currently loaded
		// scene's enum gives a matching clip.
		return m_audioClips[(int)type];
	}

	public static AudioClip GetAudioClip(LobbyAudioClipType type)
	{
		if (m_audioClips == null) {
			return null;
		}
		return m_audioClips[(int)type];
	}

	public static AudioClip GetAudioClip(SlotMachineAudioClipType type)
	{
		if (m_audioClips == null) {
			return null;
		}
		// Slot type 2 maps to 118 + 2 = 120; these clips exist only after a game or PvP load.
		return m_audioClips[m_commonAudioClipLastIndex + (int)type];
	}

	public static AudioClip GetAudioClip(CommonAudioClip type)
	{
		if (m_audioClips == null) {
			return null;
		}
		// Offset by the first block's size, so common type 1 maps to 114 in game or 23 in the
		// lobby.
		return m_audioClips[m_defaultAudioClipsLastIndex + (int)type];
	}
}
