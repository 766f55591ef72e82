/*
 * Draws a combo mark image that follows a bone of a creature's model. Initialize must run first,
 * because it caches the follow component and the image and creates the 11-slot sprite array.
 * SetCreature loads that creature type's sprites, resets the combo and attaches the follower to
 * the hip bone, raised by the height stored for the type. SetMarkSprite shows a shared sprite for
 * each non-zero combo with a brief scale pulse. When the pulse finishes, the type-specific sprite
 * for the same combo replaces it.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UIFollowObject))]
public class UICreatureProperty : MonoBehaviour
{
    private UIFollowObject m_followObject;

    private Image m_image;
    private Sprite[] m_comboSprites;

    /// <summary>
    /// One pivot per combo number from 0 to 10, so a combo value must stay within that range.
    /// </summary>
    private Vector2[] m_markSpritePivots = new Vector2[] {
        new Vector2(0.5f, 0.5f),    // 0 : init pivot
        new Vector2(0.5f, 0.5f),    // 1
        new Vector2(0.5f, 0.5f),    // 2
        new Vector2(0.5f, 0.45f),   // 3
        new Vector2(0.5f, 0.5f),    // 4
        new Vector2(0.5f, 0.295f),  // 5
        new Vector2(0.5f, 0.3f),    // 6
        new Vector2(0.5f, 0.3f),    // 7
        new Vector2(0.5f, 0.3f),    // 8
        new Vector2(0.5f, 0.295f),  // 9
        new Vector2(0.5f, 0.296f),  // 10
    };

    private Creature m_creature;
    private int m_currentCombo;

    public void Initialize()
    {
        m_followObject = GetComponent<UIFollowObject>();

        m_image = GetComponent<Image>();
        m_comboSprites = new Sprite[11];
        ResetMarkSprite();
    }

    public void SetCreature(Creature creature)
    {
        m_creature = creature;

        loadSprites(m_creature.Type);

        m_currentCombo = 0;
        SetMarkSprite(0);

        // The child path uses Type - 1, so a creature of type 3 looks for
        // "Char2_0(Clone)/Global_CTRL/bone_hip_CTRL_GRP".
        GameObject target = m_creature.GetRenderer().GetTransform().FindChild(
            string.Format("Char{0}_0(Clone)/Global_CTRL/bone_hip_CTRL_GRP", m_creature.Type - 1)
            ).gameObject;
        m_followObject.SetTarget(target, AdjustUIPropertyPosition(m_creature.Type), true);
    }

    public Vector3 AdjustUIPropertyPosition(int type)
    {
        // The lookup is keyed by creature type, and the returned offset is purely vertical,
        // data.height units up.
        var data = TMonoSingleton<LogicDataManager>.Instance.CreaturePropertiesStorage.CreaturePropertiesDataDict[type];

        return Vector3.up * data.height;

    }

    public void SetPropertyAdjustPosition(Vector3 adjustPos)
    {
        // The extra offset is added on top of the per-type height rather than replacing it.
        m_followObject.SetAdjustPos(AdjustUIPropertyPosition(m_creature.Type) + adjustPos);
    }

    private void loadSprites(int type)
    {
        for (int i = 0; i < m_comboSprites.Length; i++)
        {
            // The format pads the index to two digits, so type 2 and index 5 load
            // "Sprites/ComboIcons/mark2_05".
            m_comboSprites[i] = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/ComboIcons/mark{0}_{1:00}", type, i));
        }
    }

    public void SetMarkSprite(int comboNumber)
    {
        // Nothing changes while the component is inactive or disabled, including the combo reset
        // that SetCreature requests.
        if (isActiveAndEnabled)
        {
            // The combo number only rises or resets to zero: with a current combo of 4, a call
            // with 3 keeps 4, while a call with 0 drops it to 0.
            m_currentCombo = comboNumber >= m_currentCombo || comboNumber == 0 ? comboNumber : m_currentCombo;
            m_image.rectTransform.pivot = m_markSpritePivots[m_currentCombo];

            if (m_currentCombo != 0)
            {
                m_image.EnableSprite(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/ComboIcons/mark0_{0:00}", m_currentCombo)));
                // Stopping the running pulse first means a rapid combo change restarts the pulse
                // instead of running two pulses at once.
                StopCoroutine("ScaleAnimation");
                StartCoroutine("ScaleAnimation");
            }
            else
            {
                m_image.EnableSprite(m_comboSprites[m_currentCombo]);
            }
        }
    }

    /// <summary>
    /// Scale grows by 10 per second up to 1.5 and then shrinks back to 1, so each leg takes about
    /// 0.05 seconds. Each step is clamped so the scale never overshoots either bound.
    /// </summary>
    private System.Collections.IEnumerator ScaleAnimation()
    {
        float targetSize = 1.5f;

        Vector3 adjustSize = Vector3.one;

        while (m_image.rectTransform.localScale.x < targetSize)
        {
            adjustSize = m_image.rectTransform.localScale + new Vector3(1f, 1f, 0f) * Time.deltaTime * 10f;
            adjustSize.z = 1f;
            m_image.rectTransform.localScale = adjustSize.x < targetSize ? adjustSize : Vector3.one * targetSize;
            yield return null;
        }
        m_image.rectTransform.localScale = Vector3.one * targetSize;

        while (m_image.rectTransform.localScale.x > 1f)
        {
            adjustSize = m_image.rectTransform.localScale - new Vector3(1f, 1f, 0f) * Time.deltaTime * 10f;
            adjustSize.z = 1f;
            m_image.rectTransform.localScale = adjustSize.x > 1f ? adjustSize : Vector3.one;
            yield return null;
        }

        // After the pulse, the type-specific sprite for the current combo replaces the shared one.
        m_image.EnableSprite(m_comboSprites[m_currentCombo]);
    }
    
    public void ResetMarkSprite()
    {
        m_image.DisableSprite();
    }

    public void DisableMarkSprite()
    {
        // Making the colour transparent hides the mark without touching its sprite, and
        // EnableMarkSprite makes it visible again by setting white.
        m_image.color = Color.clear;
    }

    public void EnableMarkSprite()
    {
        m_image.color = Color.white;
    }

    public Vector3 GetPosition()
    {
        return m_image.rectTransform.anchoredPosition3D;
    }
}
