/*
 * Shows one monster card on a result screen: its name, portrait, level and an experience bar with
 * a percentage, and each label's text is copied into a matching shadow text. SetMonsterCard must
 * be called first, because IncreaseExp does nothing until a card is set. IncreaseExp applies the
 * whole gain to the card at once. A coroutine then animates the bar over about one second,
 * stepping through each level-up with a sound and an effect. IsIncreasing reports whether that
 * animation is running.
 */
using System.Collections;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIResultMonsterCard : MonoBehaviour
{
    [SerializeField]
    private Image m_imageMonsterCardPortrait;

    [SerializeField]
    private Text m_textMonsterCardLevel;

    [SerializeField]
    private Text m_textMonsterCardLevelShadow;

    [SerializeField]
    private Slider m_sliderMonsterCardExp;

    [SerializeField]
    private Text m_textMonsterName;

    [SerializeField]
    private Text m_textMonsterNameShadow;

    [SerializeField]
    private Text m_textMonsterExp;

    [SerializeField]
    private Text m_textMonsterExpShadow;

    [SerializeField]
    private Animator m_animatorLevelUpEffect;

    private ClientMonsterCard m_monsterCard;

    /// <summary>
    /// Set when the coroutine starts and cleared when it ends or in OnDisable.
    /// </summary>
    private bool m_isIncreasing;

    public ClientMonsterCard GetMonsterCard()
    {
        return m_monsterCard;
    }

    public void SetMonsterCard(ClientMonsterCard monsterCard)
    {
        m_monsterCard = monsterCard;
        setMonsterCardName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name));
        setMonsterCardPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCard.Data.portrait, monsterCard.Data.portraitassetname));
        setMonsterCardLevel(monsterCard.Level);
        setMonsterCardExp(monsterCard.Exp, monsterCard.RequireExpForNextLevel);
    }

    private void setMonsterCardName(string name)
    {
        m_textMonsterName.text = name;
        m_textMonsterNameShadow.text = name;
    }

    private void setMonsterExp()
    {
        // The percentage is read back from the slider and truncated, so a value of 0.257 shows as
        // 25%.
        string text = string.Format("{0}%", (int)(m_sliderMonsterCardExp.value * 100f));
        m_textMonsterExp.text = text;
        m_textMonsterExpShadow.text = text;
    }

    private void setMonsterCardPortrait(Sprite sprite)
    {
        m_imageMonsterCardPortrait.EnableSprite(sprite, false, 1f, 1f);
    }

    private void setMonsterCardLevel(int level)
    {
        string text = string.Format("Lv.{0}", level);
        m_textMonsterCardLevel.text = text;
        m_textMonsterCardLevelShadow.text = text;
    }

    private void setMonsterCardExp(int currentExp, int requireExp)
    {
        // This is the fraction of the way to the next level: 30 of 120 gives 0.25, which shows as
        // 25%.
        m_sliderMonsterCardExp.value = (float)currentExp / (float)requireExp;
        setMonsterExp();
    }

    public bool IsIncreasing
    {
        get { return m_isIncreasing; }
    }

    private void OnDisable()
    {
        // Deactivating the GameObject stops its coroutines, so the coroutine's last line would
        // never run and the flag would stay set; clearing it here prevents that.
        m_isIncreasing = false;
    }

    public void IncreaseExp(int exp)
    {
        if (m_monsterCard != null)
        {
            StartCoroutine("increaseExpAnimation", exp);
        }
    }

    private IEnumerator increaseExpAnimation(int exp)
    {
        m_isIncreasing = true;
        int totalIncreaseExp = exp;
        float kIncreaseTime = 1f;
        float remainTime = kIncreaseTime;
        float sliderExp = exp;
        // The level and exp are recorded before and after the real increase, and the loop walks
        // the display from the first pair to the second.
        int beforeLevel = m_monsterCard.Level;
        int beforeExp = m_monsterCard.Exp;
        m_monsterCard.IncreaseExp(totalIncreaseExp);
        int afterLevel = m_monsterCard.Level;
        int afterExp = m_monsterCard.Exp;
        int shownLevel = beforeLevel;
        int shownExp = beforeExp;
        while (remainTime >= 0f)
        {
            // The card is put back to the shown state so that its Exp and RequireExpForNextLevel
            // belong to the level currently on screen.
            m_monsterCard.SetLevel(shownLevel);
            m_monsterCard.SetExp(shownExp);
            remainTime -= Time.deltaTime;
            // The share of the remaining gain unlocked so far grows linearly with elapsed time: a
            // gain of 100 over 1s gives 50 after 0.5s.
            float currentExp = sliderExp * (kIncreaseTime - remainTime) / kIncreaseTime;
            float requireExp = m_monsterCard.RequireExpForNextLevel;
            m_sliderMonsterCardExp.value = ((float)m_monsterCard.Exp + currentExp) / requireExp;
            setMonsterExp();
            if ((float)m_monsterCard.Exp + currentExp >= requireExp)
            {
                // At max level the bar stops filling and the loop ends early. The card is still
                // set to the result of the real increase below.
                if (m_monsterCard.IsMaxLevel())
                {
                    break;
                }
                TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_success), null, 1f, -1f, false, 0f);
                m_monsterCard.LevelUp(1);
                m_monsterCard.SetExp(0);
                m_animatorLevelUpEffect.gameObject.SetActive(true);
                m_animatorLevelUpEffect.Play("UI_LevelEffect", 0, 0f);
                setMonsterCardLevel(m_monsterCard.Level);
                m_sliderMonsterCardExp.value = 0f;
                // After a level-up, the rest of the gain is spread over the rest of the time,
                // counted again from zero. For example, if 50 of 100 exp is shown at 0.5s, the
                // other 50 fills over the last 0.5s.
                sliderExp -= currentExp;
                kIncreaseTime = remainTime;
            }

            shownLevel = m_monsterCard.Level;
            shownExp = m_monsterCard.Exp;
            m_monsterCard.SetLevel(afterLevel);
            m_monsterCard.SetExp(afterExp);
            yield return null;
        }

        // The loop only drives the display and levels the card only within a frame. The full gain
        // was applied once above through the card's own rules, and between frames the card holds
        // that result; it is set back to that result here.
        m_monsterCard.SetLevel(afterLevel);
        m_monsterCard.SetExp(afterExp);
        // The percentage text is redrawn from the slider's value as the loop left it.
        setMonsterExp();
        m_isIncreasing = false;
    }
}
