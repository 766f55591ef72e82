/*
 * Respin button that computes the price of the next respin each time SetCount runs and shows
 * either the free or the paid variant.
 */
using WelriMex.Logic;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class InGameItemRespin : InGameItemInfo
{
    [SerializeField] private GameObject m_freeRespinObject;
    [SerializeField] private GameObject m_productionRespinObject;
    [SerializeField] private Text m_respinCountText;
    [SerializeField] private Text m_respinCountTextShadow;

    private int m_price;

    public override void SetCount(int count)
    {
        m_count = count;
        m_itemCount.text = string.Format("{0}", m_count.ToString());


		// Counts the respin being priced, one past the spins already made.
		int spinCount = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetSpinCount() + 1;
		float multiValue = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.respin_gold_multiplier * 0.01f;

        // Within respin_free_count spins, the price is 0 while a free respin is usable and
        // respin_gold_base otherwise. Beyond that, each call multiplies the previous price by
        // respin_gold_multiplier percent, truncated to whole numbers: a base of 100 and a
        // multiplier of 150 give 100, 150, 225, 337.
        m_price = spinCount <= TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.respin_free_count ?
			TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin != 0 ? 0 : TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.respin_gold_base :
			m_price != 0 ? (int)(m_price * multiValue) : TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.respin_gold_base;

        if (count <= 0)
        {
            if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
            {
                m_freeRespinObject.SetActive(true);
                m_productionRespinObject.SetActive(false);
                gameObject.SetActive(true);
                m_itemCount.rectTransform.ScaleAnimation(1.2f, 0.9f);
            }
            else
            {
                m_freeRespinObject.SetActive(false);
                m_productionRespinObject.SetActive(true);
                gameObject.SetActive(true);
                m_respinCountText.text = string.Format("{0}", m_price.ToString());
                m_respinCountTextShadow.text = string.Format("{0}", m_price.ToString());
                gameObject.SetActive(false);
            }
        }
        else
        {
            // A positive count clears the price, so later paid respins start again from the base.
            m_price = 0;
            m_freeRespinObject.SetActive(true);
            m_productionRespinObject.SetActive(false);
            gameObject.SetActive(true);
            m_itemCount.rectTransform.ScaleAnimation(1.2f, 0.9f);
        }
    }

    public override int GetCount()
    {
        // Both branches yield the computed price, so callers get a price rather than the item
        // count.
        return m_count <= 0 ? m_price : m_price;
    }


}
