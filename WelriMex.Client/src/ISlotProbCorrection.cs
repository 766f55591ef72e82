/// <summary> ISlotProbCorrection
/// Description : 슬롯 가중치 처리를 담당하는 인터페이스.
/// </summary>

using UnityEngine;
using System.Collections.Generic;

using WelriMex.Logic;

/// <summary>
/// 슬롯 처리를 가중치에 따라서 계산할 때 베이스 슬롯을
/// 기준으로 특정 슬롯 타입이 등성비로 증가 혹은 감소하는
/// 시스템을 맡는 클래스들이 구현해야함.
/// </summary>
public interface ISlotProbCorrection
{
    /// <summary>
    /// 가중치 슬롯 계산 처리 순서. 작을수록 먼저 준비함.
    /// </summary>
    /// <returns></returns>
    int GetApplyOrder();

    /// <summary>
    /// 각각의 가중치에 따른 슬롯 확률 표에 정해진 비율로
    /// 슬롯 타입을 증가시키거나 감소시킨다.
    /// 각 할당된 값들은 음수가 될 수 없으며 0으로 채워짐.
    /// </summary>
    /// <param name="slotProb"></param>
    void Apply(Dictionary<SlotType, int> slotProb);
}
