/*
 * Renders one monster card slot and passes clicks to a callback. The source is either an owned
 * ClientMonsterCard with level and lock state, or a MonsterCardData definition shown at its base
 * grade. Each fill method stores its card and sets the portrait, symbol, grade star and cost, or
 * clears them through SetEmptySlot for null. It then resets the highlight, level label and leader
 * mark. SetSelectSlotEvent or SetSelectSlotEventForData registers one of two callbacks, which
 * OnSelectSlot calls with the stored index and card. Other methods toggle overlays such as the
 * description, arrow, death marks and collection gray-out.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 몬스터 카드 슬롯
/// </summary>
public class UIMonsterCardSlot : MonoBehaviour
{
    /// <summary>
    /// Only when this is set does setLockIcon show the lock for locked cards; otherwise the lock
    /// icon stays hidden.
    /// </summary>
    [SerializeField]
    private bool m_useableLockIcon = false;
    [SerializeField]
    private bool m_isBigSlot = false;
    [SerializeField]
    private bool m_isIngameSlot = false;

    //-- UI Background
    [SerializeField]
    private GameObject m_slotBackground;
    //-- UI Level
    [SerializeField]
    private GameObject m_levelBackground;
    [SerializeField]
    private Text m_textLevel;
    [SerializeField]
    private Text m_textLevelShadow;
    //-- UI Description
    [SerializeField]
    private GameObject m_objectDescription;
    [SerializeField]
    private Text m_textDescription;
    [SerializeField]
    private Text m_textDescriptionShadow;
    //-- UI Monster Portrait
    [SerializeField]
    private Image m_imageMonsterPortrait;
    [SerializeField]
    private Material m_materialGrayScale;
    //-- UI Symbol Icon
    [SerializeField]
    private GameObject m_objectSymbolIcon;
    [SerializeField]
    private Image m_imageSymbolIcon;
    //-- UI Enable Slot
    [SerializeField]
    private Image m_imageEnableSlot;

    //-- UI Enable Border
    [SerializeField]
    private Image m_imageBorder;
    [SerializeField]
    private Image m_imageEnableBorder;
    
    /// <summary>
    /// Indexed by symbol minus 1, so a symbol value of 1 uses the first sprite.
    /// </summary>
    [SerializeField]
    //-- Symbol Sprite Asset
    private List<Sprite> m_spriteListSymbol;

    //-- UI Grade Icon
    [SerializeField]
    private Image m_imageGradeIcon;
    /// <summary>
    /// Indexed by grade minus 1 in SetGrade and SetCollectionSlot. The gray list is used in the
    /// collection view for monsters not yet collected.
    /// </summary>
    [SerializeField]
    private List<Sprite> m_spriteListGradeStar;
    [SerializeField]
    private List<Sprite> m_spriteListGrayGradeStar;

    [SerializeField]
    private GameObject m_objectReaderMark;

    [SerializeField]
    private Button m_button;

    //-- Locked Icon
    [SerializeField]
    private GameObject m_LockIcon;
    
    //-- Module Arrow Image
    [SerializeField]
    private Image m_imageArrow;
    //-- Sprite Asset
    [SerializeField]
    private Sprite m_spriteArrowUp;
    [SerializeField]
    private Sprite m_spriteArrowDown;

	[SerializeField]
	private GameObject m_costIcon;

	[SerializeField]
	private Text m_textCost;
	[SerializeField]
	private Text m_textCostShadow;

    [SerializeField]
    private Image m_imageDie;

    [SerializeField]
    private Image m_imageDisplayDie;

    private ClientMonsterCard m_currentMonsterCard;
    private MonsterCardData m_currentMonsterCardData;

    /// <summary>
    /// At most one of the two callbacks is set at a time, because each register method clears the
    /// other.
    /// </summary>
    private Action<int, ClientMonsterCard> m_slotSelected;
    private Action<int, MonsterCardData> m_slotSelectedData;
    private int m_index;

    private Action<int> m_indexSlotSelected;
    
    /// <summary>
    /// 현재 슬롯에 있는 몬스터 카드를 반환한다
    /// </summary>
    public ClientMonsterCard GetCurrentMonsterCard()
    {
        return m_currentMonsterCard;
    }

    public MonsterCardData GetCurrentMonsterCardData()
    {
        return m_currentMonsterCardData;
    }

    /// <summary>
    /// 몬스터 카드
    /// </summary>
    public void SetMonsterCard(ClientMonsterCard clientMonsterCard, bool isLeaderCard = false)
    {
        m_currentMonsterCard = clientMonsterCard;
        // The lock is hidden first so that a slot reused for an unlocked or null card does not
        // keep the previous card's lock.
        if (null != m_LockIcon)
        {
            m_LockIcon.SetActive(false);
        }

        if (null != clientMonsterCard)
        {
            if (null != m_slotBackground)
            {
                m_slotBackground.SetActive(true);
            }
            m_imageBorder.enabled = true;

            SetLevel(clientMonsterCard.Level);
            setPortrait(CommonDCUILogic.GetMonsterCardPortrait(clientMonsterCard.Data.portrait, clientMonsterCard.Data.portraitassetname));
            setSymbolIcon(clientMonsterCard.Data.symbol);
            SetGrade(clientMonsterCard.Grade);
            setLockIcon(clientMonsterCard.IsLocked);
            SetCost(clientMonsterCard.CardCost, true);
        }
        else
        {
            SetEmptySlot();
        }

        // Every refill clears the death image and the slot highlight and forces the level label
        // on; the leader mark follows the argument.
        if(m_imageDie != null)
        {
            setDieImage(false);
        }

        EnableSlot(false);
        DisplayLevelObject(true);
        EnableLeaderMark(isLeaderCard);
    }

    public void SetMonsterCardData(MonsterCardData monsterCardData, bool isLeaderCard = false)
    {
        m_currentMonsterCardData = monsterCardData;
        // A data slot shows the definition at base_grade and takes the cost from gradeData at that
        // grade. It hides the level label because a definition has no level.
        if (null != monsterCardData)
        {
            m_slotBackground.SetActive(true);
            m_imageBorder.enabled = true;
            
            setPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCardData.portrait, monsterCardData.portraitassetname));
            setSymbolIcon(monsterCardData.symbol);
            // GRADE는 노멀로
            SetGrade(monsterCardData.base_grade);
            setLockIcon(false);
			//cost
            SetCost(monsterCardData.gradeData[monsterCardData.base_grade].cost, true);
        }
        else
        {
            SetEmptySlot();
        }

        EnableSlot(false);
        DisplayLevelObject(false);
        EnableLeaderMark(isLeaderCard);
    }

    public void DisplayArrowImage(bool display, bool directionIsUp)
    {
        m_imageArrow.enabled = display;
        // The sprite is set even when the image is hidden, so a later enable shows the matching
        // direction.
        m_imageArrow.EnableSprite(directionIsUp ? m_spriteArrowUp : m_spriteArrowDown, true);
    }

    public void SetSelectSlotEvent(int index, Action<int, ClientMonsterCard> slotSelected)
    {
        m_index = index;
        m_slotSelected = slotSelected;
        m_slotSelectedData = null;

        // The button is clickable only when a callback is given; a null callback disables it.
        m_button.enabled = (null == slotSelected) ? false : true;
    }

    public void SetSelectSlotEventForData(int index, Action<int, MonsterCardData> slotSelected)
    {
        m_index = index;
        m_slotSelectedData = slotSelected;
        m_slotSelected = null;
        m_button.enabled = (null == slotSelected) ? false : true;
    }
    public void SetGrayScale(bool enable)
    {

    }

    public void SetLevel(int level)
    {
        // Example: level 12 shows as Lv.12 on both texts.
        string levelString = string.Format("Lv.{0}", level);
        m_textLevel.text = levelString;
        m_textLevelShadow.text = levelString;
    }

    public void DisplayLevelObject(bool display)
    {
        if (null != m_levelBackground)
        {
            m_levelBackground.SetActive(display);
        }
    }

    private void setLockIcon(bool isLocked)
    {
        if (m_useableLockIcon && null != m_LockIcon)
        {
            m_LockIcon.SetActive(isLocked);
        }
    }

    /// <summary>
    /// Clears every card-specific visual and hides the background and border, so the slot reads as
    /// empty.
    /// </summary>
    private void SetEmptySlot()
    {
        m_textLevel.text = string.Empty;
        m_textLevelShadow.text = string.Empty;
        m_imageMonsterPortrait.DisableSprite();
        setLockIcon(false);
        m_imageSymbolIcon.DisableSprite();
        m_imageGradeIcon.DisableSprite();
        DisplayDescriptionObject(false);

        m_slotBackground.SetActive(false);
        m_imageBorder.enabled = false;

        if(null != m_costIcon)
        {
            m_costIcon.SetActive(false);
            m_textCost.text = string.Empty;
            m_textCostShadow.text = string.Empty;
        }
    }

    private void setPortrait(Sprite sprite)
    {
        m_imageMonsterPortrait.EnableSprite(sprite);
    }

    private void setSymbolIcon(int symbol)
    {
        // Symbol 1 picks the first sprite; big slots draw it at scale 1.0, others at 0.8.
        m_imageSymbolIcon.EnableSprite(m_spriteListSymbol[symbol - 1], true, m_isBigSlot ? 1.0f : 0.8f);
    }

    public void SetGrade(int grade)
    {
        // Grade 3 picks the third star sprite; big and in-game slots use scale 1.0, others 0.8.
        m_imageGradeIcon.EnableSprite(m_spriteListGradeStar[grade - 1], true, m_isBigSlot ? 1.0f :(m_isIngameSlot ? 1.0f : 0.8f));
    }

	public void SetCost(int cost, bool isEnable)
	{
		// Slots without a cost icon skip cost entirely. Otherwise the text is written even when
		// isEnable hides the icon.
		if (m_costIcon != null)
		{
			m_costIcon.SetActive(isEnable);
			m_textCost.text = string.Format("{0}", cost);
			m_textCostShadow.text = string.Format("{0}", cost);
		}
	}

	public void EnableLeaderMark(bool isLeaderCard)
    {
        m_objectReaderMark.SetActive(isLeaderCard);
    }

    public void DisplayDescriptionObject(bool display)
    {
        m_objectDescription.SetActive(display);
        // The description and the level label share space, so showing one hides the other.
        DisplayLevelObject(!display);
    }

    public void SetDescription(string description, Color color)
    {
        m_textDescription.color = color;
        m_textDescription.text = description;
        m_textDescriptionShadow.text = description;
    }

    public void DisplayEnableBorder(bool display)
    {
        m_imageEnableBorder.enabled = display;
    }

    public void EnableSlot(bool enable)
    {
        if (m_imageEnableSlot != null)
        {
            m_imageEnableSlot.enabled = enable;
        }
    }

    public void SetCollectionSlot(MonsterCardData data)
    {
        // Monsters not found in the user's collection get a gray portrait and the gray star at
        // scale 1.0; collected ones get the colored star at 0.8. Cost and symbol are hidden in
        // this view.
        setGrayScale(!TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCollection((uint)data.monster_id));
        m_costIcon.SetActive(false);
        m_objectSymbolIcon.SetActive(false);
        bool isAcquire = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCollection((uint)data.monster_id);
        m_imageGradeIcon.EnableSprite(isAcquire ? m_spriteListGradeStar[data.base_grade - 1] : m_spriteListGrayGradeStar[data.base_grade - 1], true, isAcquire ? 0.8f : 1.0f);
    }

    private void setGrayScale(bool enable)
    {
        // A null material makes the Image fall back to its default material, which removes the
        // gray effect.
        m_imageMonsterPortrait.material = enable ? m_materialGrayScale : null;
    }

    /// <summary>
    /// 몬스터 슬롯을 선택 했을 때
    /// </summary>
    public void OnSelectSlot()
    {
        if (null != m_slotSelected)
        {
            // Callbacks receive the index given at registration and the card currently stored,
            // which may be null for an empty slot.
            m_slotSelected(m_index, m_currentMonsterCard);
        }

        if(null != m_slotSelectedData)
        {
            m_slotSelectedData(m_index, m_currentMonsterCardData);
        }
    }

    public void SetDieMonster(bool display)
    {
        setDieImage(display);
        DisplayEnableBorder(!display);
        // The card is flagged unusable whatever the display flag is. The death image and the
        // border take opposite states, and m_imageDisplayDie shows only while the death image is
        // off.
        m_currentMonsterCard.CanNotUseCard = true;

        m_imageDisplayDie.enabled = !display;
    }

    private void setDieImage(bool display)
    {
        if(m_imageDie != null)
        {
            m_imageDie.enabled = display;
        }
    }

    public void SetPvPEnemyPortrait()
    {
        m_imageMonsterPortrait.transform.LocalScaleSetX(-1);
    }

    public void DisplayDieImage(bool display)
    {
        // While the death image is on, this leaves m_imageDisplayDie untouched, so the state set
        // by SetDieMonster wins.
        if (!m_imageDie.enabled)
        {
            m_imageDisplayDie.enabled = display;
        }
    }
}
