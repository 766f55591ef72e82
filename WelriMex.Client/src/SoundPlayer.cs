/*
 * Manages a pool of AudioSource components on one GameObject. Initialize sizes the pool to a
 * default count, and Play borrows a source that is not playing, adding a new one if needed, and
 * can register it under a string key. Stop, Pause, UnPause and SetProperty then act on the source
 * registered under a key. A source reused for another sound loses its old key. Volume and Mute
 * apply to every pooled source, and the volume given to Play is scaled by Volume. In BGM mode
 * every Play reuses the first source.
 */
using UnityEngine;

using System.Collections.Generic;

public class SoundPlayer : MonoBehaviour {
    private List<AudioSource> m_audioSources;
    private Dictionary<string, AudioSource> m_audioSourceDic;
    private int m_defaultAudioSourceCount;

    private bool m_isBGM;

    private float m_volume = 1f;

    private bool m_mute;

    public float Volume {
        get {
            return m_volume;
        }

        set {
            m_volume = value;

            setVolumes(value);
        }
    }

    public bool Mute {
        get {
            return m_mute;
        }

        set {
            m_mute = value;

            setMute( value );
        }
    }

    /// <summary>
    /// Must run before Play, Pause, UnPause, SetProperty or SetSoundSpeed, which assume the list
    /// and dictionary exist; only Stop and AllStop check for a missing dictionary.
    /// </summary>
    public void Initialize ( int defaultCount, bool isBGM = false ) {
        m_isBGM = isBGM;

        if ( null == m_audioSources ) {
            m_audioSources = new List<AudioSource>();
        }

        if ( null == m_audioSourceDic ) {
            m_audioSourceDic = new Dictionary<string, AudioSource>();
        }
        else {
            // Re-initializing drops all keys, so Stop with a key from before returns false
            // afterwards.
            m_audioSourceDic.Clear();
        }

        m_defaultAudioSourceCount = defaultCount;

        resetAudioSourcesCount();
    }

    private void resetAudioSourcesCount() {
        AudioSource[] audioSources = GetComponents<AudioSource>();

        int difference = m_defaultAudioSourceCount - audioSources.Length;

        if ( 0 < difference ) {
            // Adds enough new components to reach the default. For example, a default of 4 with 1
            // existing component adds 3 new ones to the pool.
            for ( int i = 0; i < difference; ++i ) {
                m_audioSources.Add( generateAudioSourceComponent() );
            }
        }
        else {
            // If the default count is less than the current count,
            // the additional audio sources have to be erased.
            for ( int i = m_defaultAudioSourceCount; i < audioSources.Length; ++i ) {
                // For example, a default of 2 with 5 components present destroys indexes 2 to 4.
                audioSources[i].clip = null;

                m_audioSources.Remove( audioSources[i] );
                Destroy( audioSources[i] );
            }
        }
    }

    public void SetSoundSpeed ( float speed ) {
        for ( int i = 0; i < m_audioSources.Count; ++i ) {
            m_audioSources[i].pitch = speed;
        }
    }

    private AudioSource generateAudioSourceComponent() {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();

        audioSource.playOnAwake = false;
        // New sources copy the current mute state, so Mute also covers sources created later.
        audioSource.mute = m_mute;

        return audioSource;
    }

    private AudioSource getFreeAudioSource() {
        AudioSource audioSource = null;

        // Returns index 0 even while it is playing, which needs a default count of at least 1.
        if ( m_isBGM ) { return m_audioSources[0]; }

        for ( int i = 0; i < m_audioSources.Count; ++i ) {
            if ( false == m_audioSources[i].isPlaying ) {
                audioSource = m_audioSources[i];

                // Removes the reused source's old key, so that Stop or Pause with that key cannot
                // affect the new sound.
                if ( isAudioSourceInDic( audioSource ) ) {
                    removeAudiosourceInDic( audioSource );
                }
                break;
            }
        }

        // When every source is busy the pool grows by one; nothing in this class shrinks it except
        // Initialize.
        if ( null == audioSource ) {
            audioSource = generateAudioSourceComponent();
            m_audioSources.Add( audioSource );
        }
        return audioSource;
    }

    private void setVolumes ( float volume ) {
        for ( int i = 0; i < m_audioSources.Count; ++i ) {
            m_audioSources[i].volume = volume;
        }
    }

    private void setMute ( bool mute ) {
        for ( int i = 0; i < m_audioSources.Count; ++i ) {
            m_audioSources[i].mute = mute;
        }
    }

    private bool isAudioSourceInDic ( AudioSource audioSource ) {
        return m_audioSourceDic.ContainsValue( audioSource );
    }

    private void removeAudiosourceInDic ( AudioSource audioSource ) {
        foreach ( string key in m_audioSourceDic.Keys ) {
            if ( audioSource == m_audioSourceDic[key] ) {
                m_audioSourceDic.Remove( key );
                break;
            }
        }
    }

    public void Play ( AudioClip clip, string key, float pitch, float volume, bool loop, bool reset, float delay ) {
        AudioSource audioSource = getFreeAudioSource();
        // samePlaying is true when the clip differs or a reset is requested. A free source that
        // still holds the same clip is only restarted if it is stopped, and it keeps its old
        // pitch, volume, loop setting and key.
        bool samePlaying = ( audioSource.clip != clip ) || reset;

        // 플레이할 오디오 클립이 다르거나 초기화 요청일 때
        if ( samePlaying ) {
            audioSource.clip = clip;
            setAudioSource ( audioSource, pitch, volume, loop );

            // key가 있을 시 사전에 추가
            if( null != key ) {
                // 이미 키가 있으면 기존에 있던 audioSource 제거후 키와 audioSource를 재추가
                if ( m_audioSourceDic.ContainsKey( key ) ) {
                    // Stops the sound previously bound to this key before rebinding it, so each
                    // key points to at most one source.
                    m_audioSourceDic[key].Stop();
                    m_audioSourceDic.Remove( key );
                    m_audioSourceDic.Add( key, audioSource );
                }
                // 없을 시 해당 키로 추가
                else {
                    m_audioSourceDic.Add( key, audioSource );
                }
            }

            if ( 0.0f != delay ) {
                audioSource.PlayDelayed( delay );
            }
            else {
                audioSource.Play();
            }
        }
        // 같은 오디오 클립일 때
        else {
            // 같은 오디오 클립이 플레이 중이 아닐 때
            if ( false == audioSource.isPlaying ) {
                if ( 0.0f != delay ) {
                    audioSource.PlayDelayed( delay );
                }
                else {
                    audioSource.Play();
                }
            }
        }
    }

    private void setAudioSource ( AudioSource audioSource, float pitch, float volume, bool loop ) {
        // A volume of -1 means use the player's Volume as it is; any other value is relative, so
        // 0.5 with a Volume of 0.8 gives 0.4. Setting Volume later assigns the raw value to every
        // source and replaces this scaling.
        if ( volume == -1.0f ) { 
            audioSource.volume = m_volume; 
        }
        else {
            audioSource.volume = volume * m_volume;
        }

        audioSource.pitch = pitch;
        audioSource.loop = loop;
    }
    public bool SetProperty ( string key, float pitch, float volume, bool loop ) {
        if ( m_audioSourceDic.ContainsKey( key ) ) {
            setAudioSource( m_audioSourceDic[key], pitch, volume, loop );
            return true;
        }
        return false;
    }

    public bool Stop ( string key ) {
        if ( null != m_audioSourceDic && m_audioSourceDic.ContainsKey( key ) ) {
            m_audioSourceDic[key].Stop();
            return true;
        }
        return false;
    }

    public void AllStop () {
        if ( null != m_audioSourceDic ) {
            // Keyed sources are stopped but stay registered; the loop below then stops every
            // pooled source.
            foreach ( KeyValuePair<string, AudioSource> item in m_audioSourceDic ) {
                item.Value.Stop();
            }
        }

        if ( null != m_audioSources ) {
            for ( int i = 0; i < m_audioSources.Count; ++i ) {
                m_audioSources[i].Stop();
            }
        }
    }

    public bool Pause () {
        foreach (string key in m_audioSourceDic.Keys ) {
            // Only keyed sources that have a clip and are playing are paused, so sounds played
            // without a key keep playing. This overload always returns true.
            if ( null != m_audioSourceDic[key].clip && m_audioSourceDic[key].isPlaying ) {
                m_audioSourceDic[key].Pause ();
            }
        }
        return true;
    }

    public bool Pause ( string key ) {
        if ( m_audioSourceDic.ContainsKey( key ) ) {
            m_audioSourceDic[key].Pause();
            return true;
        }
        return false;
    }

    public bool UnPause () {
        foreach ( string key in m_audioSourceDic.Keys ) {
            // Resumes every keyed source that has a clip, and always returns true.
            if ( null != m_audioSourceDic[key].clip ) {
                m_audioSourceDic[key].UnPause ();
            }
        }
        return true;
    }

    public bool UnPause ( string key ) {
        if ( m_audioSourceDic.ContainsKey( key ) ) {
            m_audioSourceDic[key].UnPause();
            return true;
        }
        return false;
    }
}
