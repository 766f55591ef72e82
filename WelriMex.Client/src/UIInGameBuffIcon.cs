/*
 * One detail entry for an effect, which writes the effect's localized description and its
 * remaining and total turns into a Text. It also serves as a pool slot that is free while its
 * GameObject is inactive. EnableBuffIcon fills and shows it, storing every argument so that
 * DecreaseTurn can redraw it with a smaller count.
 */
using UnityEngine;

using PelbeLor.Library;

public class UIInGameBuffIcon : MonoBehaviour
{
    /// <summary>
    /// Hex colors for the effect's text, chosen by the buff flag.
    /// </summary>
    const string m_buffColorCode = "00B4FF";
    const string m_debuffColorCode = "E93701";

    [SerializeField] UnityEngine.UI.Image m_imageBuffIcon;
    [SerializeField] UnityEngine.UI.Text m_textBuffDescription;

    int m_remainingTurn;
    int m_turn;
    float m_value;
    float m_value2;
    string m_description;
    Sprite m_icon;
    bool m_isBuff;

    float m_appliedValue;
    string m_appliedValueUnit;

    float m_appliedValue2;
    string m_appliedValueUnit2;

    public bool IsUseable()
    {
        return !gameObject.activeSelf;
    }

    /// <summary>
    /// The string looked up by description is itself a format string: it gets value as {0}, turn as
    /// {1}, the first applied text as {2}, value2 as {3} and the second applied text as {4}. An
    /// applied text appears only when its value is at least 1, and the value is truncated to an
    /// int, so 12.7 with unit "%" becomes "(=12%)" while 0.5 gives an empty string. The counts then
    /// follow in gray and white, as in (2/3).
    /// </summary>
    public void EnableBuffIcon(int remainingTurn, int turn, float value, float value2, string description, Sprite icon, bool isBuff, float appliedValue = 0.0f, string appliedValueUnit = "", float appliedValue2 = 0.0f, string appliedValueUnit2 = "")
    {
        m_remainingTurn = remainingTurn;
        m_turn = turn;
        m_value = value;
        m_value2 = value2;
        m_description = description;
        m_icon = icon;
        m_isBuff = isBuff;
        m_appliedValue = appliedValue;
        m_appliedValueUnit = appliedValueUnit;
        m_appliedValue2 = appliedValue2;
        m_appliedValueUnit2 = appliedValueUnit2;

        // 이미지 설정 
        ExtensionMethods.EnableSprite(m_imageBuffIcon, icon, false, 1, 1);

        // 텍스트 설정 
        m_textBuffDescription.text =
            string.Format("<color=#{0}>{1}</color> <color=#747575>(</color><color=#FFFFFF>{2}</color><color=#747575>/{3})</color>",
            (isBuff ? m_buffColorCode : m_debuffColorCode),
            string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(description), value, turn, (1.0f <= appliedValue ? string.Format("(={0}{1})", (int)appliedValue, appliedValueUnit) : string.Empty), value2, (1.0f <= appliedValue2 ? string.Format("(={0}{1})", (int)appliedValue2, appliedValueUnit2) : string.Empty)),
            remainingTurn,
            turn);

        // 활성화 
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Subtracts from the remaining count without clamping and redraws using the stored values;
    /// BuffView calls it only while the new count stays above zero.
    /// </summary>
    public void DecreaseTurn(int turn)
    {
        m_remainingTurn -= turn;

        EnableBuffIcon(m_remainingTurn, m_turn, m_value, m_value2, m_description, m_icon, m_isBuff, m_appliedValue, m_appliedValueUnit, m_appliedValue2, m_appliedValueUnit2);
    }
}
