/*
 * Formats one equipment stat row: a stat label, a value or value range, an adjustment range and an
 * optional condition text, with each value copied to a shadow text. When valueType is 2 the value
 * is a rate stored at a hundred times its shown size and printed with up to two decimals. Other
 * types print as they are.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIMonsterCardEquipmentStat : MonoBehaviour 
{
	[SerializeField] private Text m_textStatType;
	[SerializeField] private Text m_textStatValue;
	[SerializeField] private Text m_textStatValueShadow;
	[SerializeField] private Text m_textConditionDescription;
	[SerializeField] private Text m_textAdjustStatValue;
	[SerializeField] private Text m_textAdjustStatValueShadow;

	public void SetStatTypeString(string statTypeString)
	{
		m_textStatType.text = statTypeString;
	}

	public void SetStatValue(int valueType, float value)
	{
		// Example: a rate value of 1250 prints as "12.5", while the same value of another type
		// prints as "1250".
		bool isRateType = 2 == valueType;

		string text = isRateType ? string.Format("{0:0.##}", value * 0.01f) : string.Format("{0}", value);

		m_textStatValue.text = text;
		m_textStatValueShadow.text = text;

		if (null != m_textConditionDescription)
		{
			m_textConditionDescription.text = string.Empty;
		}
	}

	public void SetStatValue(int valueType, float value, float min, float max)
	{
		bool isRateType = 2 == valueType;

		string text = isRateType ? string.Format("{0:0.##}", value * 0.01f) : string.Format("{0}", value);
		string minText = isRateType ? string.Format("{0:0.##}", min * 0.01f) : string.Format("{0}", min);
		string maxText = isRateType ? string.Format("{0:0.##}", max * 0.01f) : string.Format("{0}", max);

		// The main text colours the range, and the shadow gets the same text without the color
		// tag.
		string showText = string.Format("{0} <color=#00D2FF>+{1} ~ +{2}</color>", text, minText, maxText);
		string equipText = string.Format("{0} +{1} ~ +{2}", text, minText, maxText);
					
		m_textStatValue.text = showText;
		m_textStatValueShadow.text = equipText;

		if (null != m_textConditionDescription)
		{
			m_textConditionDescription.text = string.Empty;
		}
	}
	public void SetMINMaxStatValue(int valueType, float value, int enhanceLevel, float min, float max)
	{
		bool isRateType = 2 == valueType;

		float showMin = 0f;
		float showMax = 0f;
		// Example: base 100, enhance level 3, min 5 and max 10 give 115 ~ 130. Each bound is
		// prefixed with the localized minimum or maximum label.
		calStat(value, enhanceLevel, min, max, out showMin, out showMax);

		string text = isRateType ? string.Format("{2}{0:0.##} ~ {3}{1:0.##}", showMin * 0.01f, showMax * 0.01f, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_minimum"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_maximum")) : string.Format("{2}{0} ~ {3}{1}", showMin, showMax, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_minimum"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_maximum"));
		
		m_textStatValue.text = text;
		m_textStatValueShadow.text = text;
	}

	private void calStat(float value, int enhanceLevel, float min, float max, out float minStat, out float maxStat)
	{
		minStat = value + enhanceLevel * min;
		maxStat = value + enhanceLevel * max;
	}

	public void SetAdjustStatValue(int valueType, float adjustMinValue, float adjustMaxValue)
	{
		bool isRateType = 2 == valueType;

		string text = isRateType ? string.Format("+{0:0.##} ~ +{1:0.##}", adjustMinValue * 0.01f, adjustMaxValue * 0.01f) : string.Format("+{0} ~ +{1}", adjustMinValue, adjustMaxValue);

		m_textAdjustStatValue.text = text;
		m_textAdjustStatValueShadow.text = text;
	}

	public void SetResultAdjustStatValue(int valueType, float beforeValue, float afterValue)
	{
		bool isRateType = 2 == valueType;

		// Shows only the gain. Example: before 200 and after 350 as a rate gives "+1.5".
		string text = isRateType ? string.Format("+{0:0.##}", (afterValue - beforeValue) * 0.01f) : string.Format("+{0}", (afterValue - beforeValue));
		
		m_textAdjustStatValue.text = text;
		m_textAdjustStatValueShadow.text = text;
	}

	public void DeleteAdjustStatValue()
	{
		m_textAdjustStatValue.text = string.Empty;
		m_textAdjustStatValueShadow.text = string.Empty;
	}

	/// <summary>
	/// Blanks both value texts so only the condition is shown.
	/// </summary>
	public void SetStatCondition(string condition)
	{
		m_textStatValue.text = string.Empty;
		m_textStatValueShadow.text = string.Empty;

		m_textConditionDescription.text = condition;
	}
}
