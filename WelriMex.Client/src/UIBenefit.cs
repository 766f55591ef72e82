/*
 * Shows one VIP benefit row. The title comes from the string bag using the benefit's description
 * key. The value is written with thousands grouping into both the main text and its shadow text.
 */
using UnityEngine;
using UnityEngine.UI;

using WelriMex.Logic;
using static CommonLogic;
using PelbeLor.Library;

public class UIBenefit : MonoBehaviour
{
    [SerializeField]
    private Text m_textTitle;
    [SerializeField]
    private Text m_textCount;
    [SerializeField]
    private Text m_textCountShadow;

    public void SetBenefit(VipBenefitData data)
    {
        m_textTitle.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString((data.benefit_desc));

        string valueString = getBenefitValueString(data.benefit_type, data.benefit_value);
        m_textCount.text = valueString;
        m_textCountShadow.text = valueString;
    }

    private  string getBenefitValueString(int benefitType, int benefitValue)
    {
        // The "n0" format adds group separators and no decimals. For example, 1500 becomes "1,500"
        // under an English culture.
        return benefitValue.ToString("n0");
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }
}
