/*
 * Singleton owning two SoundPlayer children, one for background music and one for effects, with
 * their volume and mute settings stored in PlayerPrefs. Initialize creates both players, then
 * calls Reset, which clears the shared scene clips, restarts the players and reapplies the saved
 * settings. PlaySFX skips a clip that started under 200 ms ago, judged from a short list of recent
 * plays.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library;

public class SoundManager : TMonoSingleton<SoundManager> {
	private static readonly string m_kBGMVolumeKeySting = "bgmvolume";
	private static readonly string m_kBGMMuteKeySting = "bgmmute";
	private static readonly string m_kSFXVolumeKeySting = "sfxvolume";
	private static readonly string m_kSFXMuteKeySting = "sfxmute";

	private SoundPlayer m_bgmPlayer;
	private SoundPlayer m_sfxPlayer;

	private const int m_saveLastestPlayingAudioDataCount = 3;
	private const double m_allowDuplicationPlayingMilliseconds = 200d;
	private struct AudioClipPlayingData
	{
		public System.DateTime utcTime;
		public AudioClip clip;
	}
	private List<AudioClipPlayingData> m_lastestPlayingAudioDataList;

	public float BGMVolume
	{
		get
		{
			return m_bgmPlayer.Volume;
		}
		set
		{
			PlayerPrefs.SetFloat(m_kBGMVolumeKeySting, value);
			m_bgmPlayer.Volume = value;
		}
	}

	public bool BGMMute
	{
		get
		{
			return m_bgmPlayer.Mute;
		}
		set
		{
			// Mute is saved as "True" or "False", and Reset compares the stored string with
			// bool.TrueString.
			PlayerPrefs.SetString(m_kBGMMuteKeySting, value.ToString());
			m_bgmPlayer.Mute = value;
		}
	}


	public float SFXVolume
	{
		get
		{
			return m_sfxPlayer.Volume;
		}
		set
		{
			PlayerPrefs.SetFloat(m_kSFXVolumeKeySting, value);
			m_sfxPlayer.Volume = value;
		}
	}

	public void SetSFXSoundSpeed(float speed)
	{
		m_sfxPlayer.SetSoundSpeed (speed);
	}

	public bool SFXMute
	{
		get
		{
			return m_sfxPlayer.Mute;
		}
		set
		{
			PlayerPrefs.SetString(m_kSFXMuteKeySting, value.ToString());
			m_sfxPlayer.Mute = value;
		}
	}


	public override void Initialize()
	{
		GameObject bgmPlayer = new GameObject("BGMPlayer");
		bgmPlayer.transform.SetParent(transform);
		m_bgmPlayer = bgmPlayer.AddComponent<SoundPlayer>();

		GameObject sfxPlayer = new GameObject("SFXPlayer");
		sfxPlayer.transform.SetParent(transform);
		m_sfxPlayer = sfxPlayer.AddComponent<SoundPlayer>();

		// Both players must exist before Reset, which uses them. Setting BGMMute to false
		// afterwards overrides the saved BGM mute and writes it back on every Initialize.
		Reset ();
		BGMMute = false;
	}

	public override void Destroy()
	{
	}

	/// <summary>
	/// Scene이 바뀌는 방식이 캐릭터 텍스쳐를 Destroy하고 만드는 방식이 아님.
	/// 사운드를 참조할 객체가 기존 것을 유지함. 관리를 위해 명시적으로 리셋.
	/// </summary>
	public void Reset()
	{
		DCAudioClipBox.ResetSceneAudioClips ();
		m_lastestPlayingAudioDataList = new List<AudioClipPlayingData> (m_saveLastestPlayingAudioDataCount);

		m_bgmPlayer.Initialize(1, true);

		m_sfxPlayer.AllStop ();
		m_sfxPlayer.Initialize(10, false);

		// Volumes default to 1 when nothing is saved; assigning them through the properties also
		// writes them back to PlayerPrefs.
		BGMVolume = PlayerPrefs.GetFloat(m_kBGMVolumeKeySting, 1);
		SFXVolume = PlayerPrefs.GetFloat(m_kSFXVolumeKeySting, 1);

		BGMMute = PlayerPrefs.GetString(m_kBGMMuteKeySting, bool.FalseString) == bool.TrueString;
		SFXMute = PlayerPrefs.GetString(m_kSFXMuteKeySting, bool.FalseString) == bool.TrueString;
	}



	public void PlayBGM (AudioClip clip, float pitch = 1, float volume = 0.7f, bool loop = true, bool reset = false, float delay = 0)
	{
		// All BGM calls share the key "BGM".
		m_bgmPlayer.Play (clip, "BGM", pitch, volume, loop, reset, delay);
	}

	public bool StopBGM()
	{
		return m_bgmPlayer.Stop ("BGM");
	}

	public bool SetPropertyBGM (float pitch = 1, float volume = -1, bool loop = true)
	{
		return m_bgmPlayer.SetProperty ("BGM", pitch, volume, loop);
	}

	public bool PauseBGM()
	{
		return m_bgmPlayer.Pause("BGM");
	}

	public bool UnPauseBGM()
	{
		return m_bgmPlayer.UnPause("BGM");
	}


	public void PlaySFX(AudioClip clip, string key = null, float pitch = 1, float volume = -1, bool loop = false, float delay = 0f)
	{
		if (clip != null) {
			for (int index = m_lastestPlayingAudioDataList.Count - 1; index >= 0; --index) {
				if (m_lastestPlayingAudioDataList [index].clip == clip) {
					// Clip A started at 0 ms is skipped at 150 ms and plays at 250 ms. Once three
					// other plays have been recorded since, A can repeat sooner.
					if ((System.DateTime.UtcNow - m_lastestPlayingAudioDataList [index].utcTime).TotalMilliseconds < m_allowDuplicationPlayingMilliseconds) {
						return;
					}
				}
			}
			
			// The pitch argument is replaced by Time.timeScale, so a time scale of 2 plays effects
			// at pitch 2.
			pitch = Time.timeScale;
			m_sfxPlayer.Play (clip, key, pitch, volume, loop, true, delay);
			
			addPlayingAudioData (clip);
		}
	}

	private void addPlayingAudioData(AudioClip clip)
	{
		AudioClipPlayingData tempAudioClipPlayingData;
		tempAudioClipPlayingData.clip = clip;
		tempAudioClipPlayingData.utcTime = System.DateTime.UtcNow;

		m_lastestPlayingAudioDataList.Add (tempAudioClipPlayingData);

		// Keeps at most three records, dropping the oldest at index 0.
		if (m_lastestPlayingAudioDataList.Count > m_saveLastestPlayingAudioDataCount) {
			m_lastestPlayingAudioDataList.RemoveAt (0);
		}
	}

	public void StopAllSFX()
	{
		m_sfxPlayer.AllStop ();
	}

	public bool StopSFX(string key)
	{
		return m_sfxPlayer.Stop (key);
	}

	public bool SetPropertySFX (string key, float pitch = 1, float volume = -1, bool loop = false)
	{
		return m_sfxPlayer.SetProperty (key, pitch, volume, loop);
	}


	public bool PauseSFX()
	{
		return m_sfxPlayer.Pause ();
	}

	public bool UnPauseSFX()
	{
		return m_sfxPlayer.UnPause ();
	}

	public bool PauseSFX(string key)
	{
		return m_sfxPlayer.Pause (key);
	}

	public bool UnPauseSFX(string key)
	{
		return m_sfxPlayer.UnPause (key);
	}
}
