/*
 * Finds pay lines in a spin result by depth-first search from every row of wheel 0. Each step
 * moves to the next wheel at the row above, the same row or the row below, and continues while the
 * symbols match under the wild rules. The rows on the current path live in a shared static list:
 * IsPlayLine pushes a row when it accepts a step, and findPayLine pops one on return. Only paths
 * that reach maxWheelNum are recorded, keyed by their final row. The returned dictionary is static
 * and is cleared by the next call.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;

public class PayLineHelper
{
	/// <summary>
	/// Row stack for the current path; balanced pushes and pops leave it empty between calls, so
	/// GeneratePayLine does not clear it.
	/// </summary>
	private static List<int> m_payLineList = new List<int>();

	private static List<PayLineInfo> m_payLineInfoList = new List<PayLineInfo>();

	private static Dictionary<int, List<PayLineInfo>> m_payLineInfoDic = new Dictionary<int, List<PayLineInfo>>();

	private static Dictionary<SlotType, List<int[]>> m_duplicateTypeDic = new Dictionary<SlotType, List<int[]>>();

	private static List<SlotType> m_disableSlotTypeList = new List<SlotType>();

	private static SlotMachineSpinResult m_slotMachineSpinResult;

	/// <summary>
	/// Rows per wheel; they bound both the neighbour rows tried and the result keys 0–3.
	/// </summary>
	private static int m_kSlotCount = 4;

	/// <summary>
	/// wheels must hold indices 0..maxWheelNum, and each wheel must have every row key reached.
	/// </summary>
	public static Dictionary<int, List<PayLineInfo>> GeneratePayLine(SlotMachineSpinResult _result, int maxWheelNum, List<SlotType> disableSlotTypes)
	{
		PayLineHelper.m_payLineInfoList.Clear();
		PayLineHelper.m_duplicateTypeDic.Clear();
		PayLineHelper.m_payLineInfoDic.Clear();
		PayLineHelper.m_disableSlotTypeList.Clear();
		PayLineHelper.m_disableSlotTypeList = new List<SlotType>();

        foreach (SlotType current in disableSlotTypes)
		{
			PayLineHelper.m_disableSlotTypeList.Add(current);
		}
		for (int i = 0; i < PayLineHelper.m_kSlotCount; i++)
		{
			PayLineHelper.m_payLineInfoDic.Add(i, new List<PayLineInfo>());
		}
		foreach (SlotType slotType in Enum.GetValues(typeof(SlotType)))
		{
			PayLineHelper.m_duplicateTypeDic.Add(slotType, new List<int[]>());
		}
		PayLineHelper.m_slotMachineSpinResult = _result;
		foreach (KeyValuePair<int, SlotType> keyValuePair in _result.wheels[0].slots)
		{
			PayLineHelper.m_payLineList.Add(keyValuePair.Key);
			PayLineHelper.findPayLine(keyValuePair, 0, maxWheelNum, false, SlotType.kInvalid);
		}
		return PayLineHelper.m_payLineInfoDic;
	}

	/// <summary>
	/// Tries the up, same and down neighbours in that order. An accepted branch overwrites
	/// currentWildType, and the new value carries into the sibling branches tried after it.
	/// </summary>
	private static void findPayLine(KeyValuePair<int, SlotType> _slotPair, int _wheelNum, int maxWheel, bool isCombo, SlotType currentWildType)
	{
		if (_wheelNum < maxWheel)
		{
			WheelSpinResult wheelSpinResult = PayLineHelper.m_slotMachineSpinResult.wheels[_wheelNum + 1];
			if (_slotPair.Key > 0 && PayLineHelper.IsPlayLine(_slotPair.Value, wheelSpinResult.slots[_slotPair.Key - 1], _slotPair.Key - 1, currentWildType))
			{
                currentWildType = getWildType(_slotPair.Value, wheelSpinResult.slots[_slotPair.Key - 1], currentWildType);
				PayLineHelper.findPayLine(new KeyValuePair<int, SlotType>(_slotPair.Key - 1, wheelSpinResult.slots[_slotPair.Key - 1]), _wheelNum + 1, maxWheel, true, currentWildType);
			}
			if (PayLineHelper.IsPlayLine(_slotPair.Value, wheelSpinResult.slots[_slotPair.Key], _slotPair.Key, currentWildType))
			{
                currentWildType = getWildType(_slotPair.Value, wheelSpinResult.slots[_slotPair.Key], currentWildType);
				PayLineHelper.findPayLine(new KeyValuePair<int, SlotType>(_slotPair.Key, wheelSpinResult.slots[_slotPair.Key]), _wheelNum + 1, maxWheel, true, currentWildType);
			}
			if (_slotPair.Key < PayLineHelper.m_kSlotCount - 1 && PayLineHelper.IsPlayLine(_slotPair.Value, wheelSpinResult.slots[_slotPair.Key + 1], _slotPair.Key + 1, currentWildType))
			{
				currentWildType = getWildType(_slotPair.Value, wheelSpinResult.slots[_slotPair.Key + 1], currentWildType);
				PayLineHelper.findPayLine(new KeyValuePair<int, SlotType>(_slotPair.Key + 1, wheelSpinResult.slots[_slotPair.Key + 1]), _wheelNum + 1, maxWheel, true, currentWildType);
			}
		}
		PayLineInfo payLineInfo = new PayLineInfo();
		if (_wheelNum == maxWheel)
		{
			payLineInfo.comboArray = PayLineHelper.m_payLineList.ToArray();
			if (_slotPair.Value == SlotType.kWild)
			{
				// A line ending on a wild takes the symbol the wild run stood for.
				payLineInfo.comboType = currentWildType;
			}
			else
			{
				payLineInfo.comboType = _slotPair.Value;
			}
			// Counts the wheels covered, so maxWheel 4 records 5.
			payLineInfo.comboValue = _wheelNum + 1;
			PayLineHelper.m_payLineInfoDic[_slotPair.Key].Add(payLineInfo);
		}
		// Pops the row this call stands for: either GeneratePayLine or IsPlayLine pushed it.
		PayLineHelper.m_payLineList.RemoveAt(PayLineHelper.m_payLineList.Count - 1);
	}

	/// <summary>
	/// Tracks which symbol a wild run stands for. A concrete symbol followed by a wild binds that
	/// symbol (Sword then Wild gives Sword), a wild keeps the current binding, and two concrete
	/// symbols reset it to kInvalid.
	/// </summary>
	private static SlotType getWildType(SlotType _slotType, SlotType _nextSlotType, SlotType _currentWildType)
	{
		if (_nextSlotType == SlotType.kWild)
		{
			if (_slotType == SlotType.kWild)
			{
				return _currentWildType;
			}
			return _slotType;
		}
		else
		{
			if (_slotType == SlotType.kWild)
			{
				return _currentWildType;
			}
			return SlotType.kInvalid;
		}
	}

	/// <summary>
	/// When it returns true, it pushes _slotPosition onto the path as a side effect. A disabled
	/// symbol on either side or a scatter on the current side blocks the step. A wild on the
	/// current side matches anything while unbound, and only its bound symbol afterwards.
	/// </summary>
	private static bool IsPlayLine(SlotType _slotType, SlotType _nextSlotType, int _slotPosition, SlotType currentWildType)
	{
		if (PayLineHelper.m_disableSlotTypeList.Contains(_slotType) || PayLineHelper.m_disableSlotTypeList.Contains(_nextSlotType))
		{
			return false;
		}
		if (_slotType == SlotType.kScatterLuck || _slotType == SlotType.kScatterDeath)
		{
			return false;
		}
		if (_slotType == _nextSlotType)
		{
			PayLineHelper.m_payLineList.Add(_slotPosition);
			return true;
		}
		if (_nextSlotType == SlotType.kWild)
		{
			PayLineHelper.m_payLineList.Add(_slotPosition);
			return true;
		}
		if (_slotType == SlotType.kWild)
		{
			if (currentWildType == SlotType.kInvalid)
			{
				PayLineHelper.m_payLineList.Add(_slotPosition);
				return true;
			}
			if (currentWildType == _nextSlotType)
			{
				PayLineHelper.m_payLineList.Add(_slotPosition);
				return true;
			}
			return false;
		}
		return false;
	}
}

public class PayLineInfo
{
	public SlotType comboType;

	public int comboValue;

	/// <summary>
	/// Row index on each wheel along the line, from wheel 0 to the last.
	/// </summary>
	public int[] comboArray;

	public bool isEnable = true;
}
