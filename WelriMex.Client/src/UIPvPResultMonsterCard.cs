using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One card of the PvP result: its portrait and name, the damage it dealt and a bar of that damage
/// against the battle's best.
/// </summary>
public class UIPvPResultMonsterCard : MonoBehaviour
{
    [SerializeField]
    private Image m_imageMonsterCardPortrait;

    [SerializeField]
    private Text m_textMonsterName;

    [SerializeField]
    private Text m_textDamage;

    [SerializeField]
    private Slider m_sliderDamage;

    public void SetMonsterCard(Creature creature, float damage, float rate)
    {
        ClientMonsterCard monsterCard = creature.GetInfo().monsterCard;
        if (monsterCard != null)
        {
            m_imageMonsterCardPortrait.sprite = CommonDCUILogic.GetMonsterCardPortrait(monsterCard.Data.portrait, monsterCard.Data.portraitassetname);
            m_textMonsterName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name);
        }
        m_textDamage.text = damage.ToString("n0");
        m_sliderDamage.value = float.IsNaN(rate) ? 0f : rate;
    }
}
