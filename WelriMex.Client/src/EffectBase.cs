/*
 * Pooled visual effect driven by an Animator. Initialize caches the Animator and must run before
 * Play; EffectManager does this on each pop from its pool. Play can attach and position the effect
 * on a target, starts a named animation and schedules a matching skill sound. End fires the stored
 * completion callback once.
 */
using System;
using UnityEngine;

using PelbeLor.Library;

public class EffectBase : MonoBehaviour {

    WelriMex.Logic.EffectType     m_effectType;


    Action                      m_endAction;

    Animator                    m_animator;

    public Animator GetAnimator
    {
        get { return m_animator; }
    }
    public void Initialize()
    {
        m_animator              = GetComponent<Animator>();
    }



    /// <summary>
    /// Returns the named clip's length in seconds. It returns 0 for an empty name, a missing
    /// Animator or no matching clip.
    /// </summary>
    public float GetLenth(string animatonName = "")
    {
        if(m_animator != null && !string.IsNullOrEmpty(animatonName))
        {
            var controller = m_animator.runtimeAnimatorController;

            for(int index = 0; index < controller.animationClips.Length; ++index)
            {
                if(controller.animationClips[index].name == animatonName)
                {
                    return controller.animationClips[index].length;
                }
            }
        }

        return 0f;
    }



    /// <summary>
    /// Stores endAction for End to run later. Without a targetTrans, movePosition is ignored and
    /// the effect stays where it is.
    /// </summary>
    public void Play(string animationName, Vector3 movePosition, Transform targetTrans = null, Action endAction = null, bool setParent = false)
    {
        m_endAction = endAction;

        if (null != targetTrans)
        {
            if (setParent)
            {
                InstantiationHelper.SetParent(gameObject, targetTrans, true);
            }
            // A non-zero movePosition is applied as a local position, relative to the parent at
            // that point. A zero vector snaps to the target's world position instead.
            if (movePosition != Vector3.zero)
            {
                transform.localPosition = movePosition;
            }
            else
            {
                transform.position = targetTrans.position;
            }
        }

        // Restarts the state at normalized time 0 on layer 0, so replaying a running effect starts
        // it over.
        m_animator.Play(animationName, 0, 0);
        
        // The sound name is parsed into InGameAudioClipType, and Enum.Parse throws if the name is
        // not a member. The delay is stored in hundredths, so a value of 50 plays after 0.5.
        if(TMonoSingleton<LogicDataManager>.Instance.SkillSoundDataStorage.SkillSoundDataDict.ContainsKey(animationName))
        {
            SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip((InGameAudioClipType)Enum.Parse(typeof(InGameAudioClipType),
                TMonoSingleton<LogicDataManager>.Instance.SkillSoundDataStorage.SkillSoundDataDict[animationName].sound)), null,
                1.0f, -1.0f, false, TMonoSingleton<LogicDataManager>.Instance.SkillSoundDataStorage.SkillSoundDataDict[animationName].delay * 0.01f);

            
        }
    }

    /// <summary>
    /// The callback is cleared after it runs, so a second End call does nothing.
    /// </summary>
    public void End()
    {
        if (m_endAction != null)
        {
            m_endAction();
            m_endAction = null;
        }
    }

    public WelriMex.Logic.EffectType GetEffectType()
    {
        return m_effectType;
    }
}
