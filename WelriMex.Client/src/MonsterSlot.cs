/*
 * Drives one monster portrait on the group health bar. When bound to a creature, it looks up that
 * monster's data to choose the portrait and mirrors the face. It also attaches a follower UI that
 * tracks the creature's renderer and shows its remaining attack turns. MonsterView places the slot
 * along the bar through the anchored-X methods and toggles its predicted-death images.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class MonsterSlot : CreatureSlot
{

    [SerializeField]
    private Text m_remainAttackTurnText;

    [SerializeField]
    private Text m_remainAttackTurnTextShadow;

    [SerializeField]
    private Image m_barImage;

    [SerializeField] 
    private RectTransform m_rect;

    [SerializeField]
    private UIFollowObject m_followObject;

    [SerializeField] 
    private Image m_imageFollowBackground;

    [SerializeField] 
    private Sprite m_spriteBlackBackground;

    [SerializeField] 
    private Sprite m_spriteRedBackground;

    [SerializeField]
    private GameObject m_maskBorder;//hide mask border (for pvp).

    /// <summary>
    /// The base binding runs first so that m_creature is set before the follower targets its
    /// renderer. The monster's data is looked up by info id to pick the portrait and the follower's
    /// height. With no creature, the follower is hidden.
    /// </summary>
    public override void SetCharacter(Creature creature)
    {
        base.SetCharacter(creature);

        if (creature != null)
        {
            // On death the countdown text and its background are cleared, so a dead monster shows
            // no turn count.
            creature.Died += () => {
                ResetRemainAttackTurn();
            };
            MonsterData monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[creature.GetInfo().id];
            setFaceImage(creature != null ? CommonDCUILogic.GetMonsterCardPortrait(monsterData.portrait, monsterData.portraitassetname) : null,false);
            // A negative X scale flips the portrait horizontally.
            m_faceImage.transform.LocalScaleSetX(-1.0f);
            m_followObject.gameObject.SetActive(true);
            // The offset height is 2 * motion_scale * 0.01, so a motion_scale of 100 puts the
            // follower 2 units above the renderer object.
            m_followObject.SetTarget(m_creature.GetRenderer().GetObject(), new Vector3(0,2*monsterData.motion_scale*0.01f,0), true);
            m_followObject.Follow();
        }
        else
        {
            m_followObject.gameObject.SetActive(false);
        }
    }

    public void SetPvPSLot()
    {
        m_maskBorder.SetActive(false);
    }

    /// <summary>
    /// Only X changes and Y keeps its current value. MonsterView uses this to place the slot at its
    /// running MaxHp total along the bar.
    /// </summary>
    public void SetAnchoredPositionX(float x)
    {
        m_rect.anchoredPosition = new Vector2(x, m_rect.anchoredPosition.y);
    }

    public float GetAnchoredPositionX()
    {
        return m_rect.anchoredPosition.x;
    }

    /// <summary>
    /// The main text and the shadow get the same number. Values of 1 or less, including 0, choose
    /// the red background; values of 2 or more choose the black one.
    /// </summary>
    public void SetRemainAttackTurn(int attackTurn)
    {
        m_remainAttackTurnText.text = attackTurn.ToString();
        m_remainAttackTurnTextShadow.text = attackTurn.ToString();

        //Follow image, when equal 1turn changed color.
        m_imageFollowBackground.EnableSprite(attackTurn <= 1 ? m_spriteRedBackground : m_spriteBlackBackground);
    }

    public GameObject GetBar()
    {
        return m_barImage.gameObject;
    }

    public void ResetRemainAttackTurn()
    {
        m_remainAttackTurnText.text = string.Empty;
        m_remainAttackTurnTextShadow.text = string.Empty;

        m_imageFollowBackground.DisableSprite();
    }

    /// <summary>
    /// The follower shows only when a creature is bound, still alive and enable is true. An empty
    /// slot always hides it.
    /// </summary>
    public void EnableAttackTurn(bool enable)
    {
        if (m_creature != null)
        {
            m_followObject.gameObject.SetActive(m_creature.IsDie() == false && enable);
        }
        else
        {
            m_followObject.gameObject.SetActive(false);
        }
    }

    public override void UpdateHealthBar(float current, float max)
    {
        //Not use.
    }

    /// <summary>
    /// Uses the inherited disabled-slot images as the predicted-death marker and resets their tint
    /// to white on each call, whether showing or hiding.
    /// </summary>
    public void DisplayPredictDieCreatureIcon(bool display)
    {
        for (int i = 0; i < m_disableSlotImages.Length; ++i) 
        {
            m_disableSlotImages[i].enabled  = display;
            m_disableSlotImages[i].color = Color.white;
        }
    }
}
