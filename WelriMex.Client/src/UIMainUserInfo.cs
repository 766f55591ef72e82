/*
 * Fills the lobby header with the player's profile data and resources. Each setter writes straight
 * to its own serialized UI elements, and text with a shadow copy gets the same string twice.
 * SetStamina also clears the refill countdown once stamina reaches its maximum.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIMainUserInfo : MonoBehaviour
{
    [SerializeField]
    private Image m_imageUserIcon;

    [SerializeField]
    private Image m_imageGuildIconBackground;

    [SerializeField]
    private Sprite m_spriteGuildEnableBackground;

    [SerializeField]
    private Sprite m_spriteGuildDisableBackground;

    [SerializeField]
    private Image m_imageGuildIcon;


    [SerializeField]
    private Text m_textNickname;

    [SerializeField]
    private Text m_textNicknameShadow;

    [SerializeField]
    private Image m_imageVipLevel1;

    [SerializeField]
    private Image m_imageVipLevel2;

    [SerializeField]
    private System.Collections.Generic.List<Sprite> m_spriteListVipLevel;

    [SerializeField]
    private Text m_textLevel;

    [SerializeField]
    private Text m_textGold;

    [SerializeField]
    private Text m_textCash;

    [SerializeField]
    private Text m_textStemina;

    [SerializeField]
    private Text m_textRemainingStaminaRefillTime;

    [SerializeField]
    private Text m_textRemainingStaminaRefillTimeShadow;


    public void SetNickname( string nickname )
    {
        m_textNickname.text = nickname;
        m_textNicknameShadow.text = nickname;
    }

    public void SetUserProfileMonsterCard(string portraitName, string assetBundle)
    {
        Sprite sprite = CommonDCUILogic.GetMonsterCardPortrait(portraitName, assetBundle);

        // A null portrait keeps the icon that is already shown.
        if(sprite != null)
        {
            m_imageUserIcon.sprite = sprite;
        }
    }

    public void SetLevel( int level )
    {
        m_textLevel.text = string.Format("Lv.{0}", level);
    }

    /// <summary>
    /// Shows the level as one or two digit sprites taken from m_spriteListVipLevel by index. For
    /// example, 7 shows index 7 and hides the second image, while 23 shows index 2 and then index
    /// 3.
    /// </summary>
    public void SetVip( int vipLevel )
    {
        if (vipLevel < 10)
        {
            m_imageVipLevel1.EnableSprite(m_spriteListVipLevel[vipLevel], false);
            m_imageVipLevel2.DisableSprite();
        }
        else
        {
            m_imageVipLevel1.EnableSprite(m_spriteListVipLevel[vipLevel / 10], false);
            m_imageVipLevel2.EnableSprite(m_spriteListVipLevel[vipLevel % 10], false);
        }
    }

    public void SetGuildIcon(Sprite sprite)
    {
        // A null sprite shows the disabled background and hides the icon. Any other sprite shows
        // the enabled background with that icon.
        if(null == sprite)
        {
            m_imageGuildIconBackground.EnableSprite(m_spriteGuildDisableBackground, true);
            m_imageGuildIcon.enabled = false;
        }
        else
        {
            m_imageGuildIconBackground.EnableSprite(m_spriteGuildEnableBackground, true);
            m_imageGuildIcon.EnableSprite(sprite, false);
            m_imageGuildIcon.enabled = true;
        }
    }

    public void SetGold( int gold)
    {
        // The n0 format adds the current culture's group separators and no decimals, so 1234567
        // becomes 1,234,567 under en-US.
        this.m_textGold.text = gold.ToString("n0");
    }

    public void SetCash( int cash)
    {
        this.m_textCash.text = cash.ToString("n0");
    }

    public void SetStamina(int stamina, int maxStamina)
    {
        m_textStemina.text = string.Format("{0}/{1}", stamina, maxStamina);

        // At or above the cap no refill is pending, so the countdown text is cleared.
        if (stamina >= maxStamina)
        {
            SetRemainingNextAddStaminaTime(0);
        }
    }

    public void SetRemainingNextAddStaminaTime(long seconds)
    {
        // Zero seconds gives empty text; otherwise the format is minutes:seconds with padded
        // seconds, so 125 becomes 2:05 and 3600 becomes 60:00.
        string remainingTime = seconds == 0 ? string.Empty : string.Format("{0}:{1:00}", seconds / 60, seconds % 60);

        m_textRemainingStaminaRefillTime.text = remainingTime;
        m_textRemainingStaminaRefillTimeShadow.text = remainingTime;
    }
}
