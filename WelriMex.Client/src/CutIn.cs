/*
 * Drives a skill cut-in overlay. Callers fill the caster and skill name texts, then Play starts
 * the "Cut_in" Animator state. GetAnimationLength reports that clip's duration so a caller can
 * wait for the cut-in to finish.
 */
using UnityEngine;
using UnityEngine.UI;    


using PelbeLor.Library;

public class CutIn : MonoBehaviour {

    #region UnityInspector Property

    [SerializeField]
    Animator            m_animator;

    [SerializeField]
    Text                m_name;

    [SerializeField]
    Text                m_skillName;

    #endregion

    #region Method

    public void Init()
    {
    }

    public void Play()
    {
        m_animator.Play("Cut_in");
    }

    public void SetName(string name)
    {
        m_name.text = name;
    }

    public void SetSkillName(string name)
    {
        m_skillName.text = name;
    }

    /// <summary>
    /// Scans the controller's clips for one named exactly "Cut_in" and returns its length in
    /// seconds. It returns 0 when no Animator is assigned or no clip has that name.
    /// </summary>
    public float GetAnimationLength()
    {
        if(m_animator != null)
        {
            var controller = m_animator.runtimeAnimatorController;

            for(int index = 0; index < controller.animationClips.Length; ++index)
            {
                if(controller.animationClips[index].name == "Cut_in")
                {
                    return controller.animationClips[index].length;
                }
            }
        }

        return 0f;
    }

    #endregion
}
