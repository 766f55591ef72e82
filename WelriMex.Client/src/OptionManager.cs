/*
 * Stores the sound on/off option in PlayerPrefs and applies it to the global AudioListener volume.
 * A game pause mutes audio without changing the option, and resume restores the volume from the
 * option.
 */
using UnityEngine;
using PelbeLor.Library;

public class OptionManager : TMonoSingleton<OptionManager> {

    bool m_soundEnable = true;

    const string m_kSoundEnableKey = "SoundEnable";
	public OptionManager() {
	}
	public bool SoundEnable {
		get {
			return m_soundEnable;
		}
		set {
			m_soundEnable = value;
			// Every assignment applies the volume and saves the option as 1 or 0.
			AudioListener.volume = m_soundEnable ? 1.0f : 0.0f;
			PlayerPrefs.SetInt(m_kSoundEnableKey, m_soundEnable ? 1 : 0);
		}
	}
	public override void Initialize () {
        // Defaults to on when nothing is stored; assigning through the setter then applies the
        // volume at startup.
        m_soundEnable = 1 ==  PlayerPrefs.GetInt(m_kSoundEnableKey, 1);
        SoundEnable = m_soundEnable;

		// SystemManager.Initialize must already have run, because it creates the callback lists
		// these calls add to.
		TMonoSingleton<SystemManager>.Instance.SetOnUpdatePauseCallback(OnPause);
		TMonoSingleton<SystemManager>.Instance.SetOnUpdateResumeCallback(OnResume);
	}
	public override void Destroy () {

	}

	public void ToggleSound () {
		SoundEnable = !SoundEnable;
	}

	/// <summary>
	/// Mutes without touching m_soundEnable, so OnResume can restore the saved choice.
	/// </summary>
	public void OnPause () {
		AudioListener.volume = 0.0f;
	}
	public void OnResume () {
		SoundEnable = m_soundEnable;
	}
}
