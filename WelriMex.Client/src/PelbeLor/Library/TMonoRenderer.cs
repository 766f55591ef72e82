using System.Collections.Generic;
using UnityEngine;

namespace PelbeLor.Library
{
    /// <summary>
    /// A PrefabObject whose loaded prefab carries an Animator; subclasses map each animation key
    /// of T to a clip name in initializeAnimation, and Play/GetLenth go through that map.
    /// </summary>
    public abstract class TMonoRenderer<T> : PrefabObject
    {
        protected Dictionary<T, string> m_animations;
        protected Animator m_animator;
        private string m_currentAnimationName = string.Empty;

        public TMonoRenderer()
        {
            m_animations = new Dictionary<T, string>();
        }

        protected abstract void initializeAnimation();

        protected override void initializeComponent()
        {
            m_animator = m_prefabObject.GetComponent<Animator>();
        }

        /// <summary>
        /// Plays the clip mapped to type at the given speed. The clip already playing is left
        /// running unless isRestart is set; a key with no clip does nothing.
        /// </summary>
        public void Play(T type, bool isRestart = false, float speed = 1.0f)
        {
            string animationName;
            if (m_animator == null || m_animations.TryGetValue(type, out animationName) == false)
            {
                return;
            }

            m_animator.speed = speed;

            if (isRestart || m_currentAnimationName != animationName)
            {
                m_animator.Play(animationName, 0, 0.0f);
            }

            m_currentAnimationName = animationName;
        }

        public string GetAnimationName()
        {
            return m_currentAnimationName;
        }

        /// <summary>
        /// Length in seconds of the clip mapped to type; 0 when there is no such clip.
        /// </summary>
        public float GetLenth(T type)
        {
            string animationName;
            if (m_animator == null || m_animator.runtimeAnimatorController == null || m_animations.TryGetValue(type, out animationName) == false)
            {
                return 0.0f;
            }

            foreach (AnimationClip clip in m_animator.runtimeAnimatorController.animationClips)
            {
                if (clip.name == animationName)
                {
                    return clip.length;
                }
            }

            return 0.0f;
        }
    }
}
