/*
 * Five-wheel slot machine renderer for the in-game UI. The constructor takes the slot view's
 * parent, loads the prefab through the base class (which builds the wheels and the pay line
 * renderer), then caches the four combo text objects and gives the pay line renderer a way to
 * reach single slots. SpinMachine starts every wheel with a stop index drawn from a random
 * permutation, and the EnableTouch methods replay combo text animations.
 */
using System.Collections.Generic;

using PelbeLor.Library;

using UnityEngine;

using WelriMex.Logic;

public class SlotMachineNormalRenderer : SlotMachineRenderer
{
    GameObject m_comboTextMiss, m_comboTextSuccess, m_comboTextLucky, m_comboTextAwesome;

    public SlotMachineNormalRenderer()
    {
        UIInGame uiInGame = (UIInGame)TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame);

        // m_parent must be set before loadPrefabObject, because that method parents the
        // instantiated prefab under it.
        m_parent = uiInGame.GetSlotView().GetSlotMachineParent();

		loadPrefabObject($"Prefabs/SlotMachine2/SlotMachineInCanvas2", new Vector3(1f, 1f, 1f), 0f, true);

        m_comboTextMiss = m_prefabObject.transform.FindChild("Position/ComboText_Miss").gameObject;
        m_comboTextSuccess = m_prefabObject.transform.FindChild("Position/ComboText_Success").gameObject;
        m_comboTextLucky = m_prefabObject.transform.FindChild("Position/ComboText_Lucky").gameObject;
        m_comboTextAwesome = m_prefabObject.transform.FindChild("Position/ComboText_Awesome").gameObject;

        // The lambda reads m_wheelList only when the pay line renderer calls it, so lookups reach
        // the wheels created during loadPrefabObject.
        m_payLineRenderer.SetGetSlotRendererFunc((wheelIndex, slotIndex) =>
        {
            return m_wheelList[wheelIndex].GetSlot(slotIndex);
        });
    }

    public override void SpinMachine(System.Action wheelSpinCallback)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX((AudioClip)DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.allSpin), null, 1.0f, -1f);

        List<int> shuffleNum = shuffle();

        for (int i = 0; i < m_kNormalWheelCount; i++)
        {
            Spin(i, shuffleNum[i]);
        }

        // The callback runs right after all wheels are told to spin, not when they stop.
        if (wheelSpinCallback != null)
        {
            wheelSpinCallback();
        }
    }

    public override void Spin(int wheelIndex, int stopIndex = 0, System.Action wheelSpinCallback = null)
    {
        m_wheelList[wheelIndex].Spin(stopIndex);

        if (wheelSpinCallback != null)
        {
            wheelSpinCallback();
        }
    }

    /// <summary>
    /// In-place Fisher-Yates shuffle of 1 to 5; Random.Range with ints excludes its upper bound, so
    /// position i swaps with a random position from i to the end, possibly itself, and 1,2,3,4,5
    /// may become for example 3,5,1,4,2. The list has five entries, one per wheel at the default
    /// count.
    /// </summary>
    List<int> shuffle()
    {
        List<int> shuffleNumberList = new List<int>();

        for (int i = 1; i < 6; i++)
        {
            shuffleNumberList.Add(i);
        }

        for (int i = 0; i < (shuffleNumberList.Count); i++)
        {
            int num = shuffleNumberList[i];
            int randomNum = Random.Range(i, shuffleNumberList.Count);

            shuffleNumberList[i] = shuffleNumberList[randomNum];
            shuffleNumberList[randomNum] = num;
        }

        return shuffleNumberList;
    }

    public void EnableTouchMiss()
    {
        m_comboTextMiss.SetActive(true);
        // Playing from normalized time 0 restarts the animation even when the object is still
        // active from an earlier touch; Miss and Lucky also play a sound, while Success and
        // Awesome do not.
        m_comboTextMiss.GetComponent<Animator>().Play("ComboText_Miss", 0, 0f);
        TMonoSingleton<SoundManager>.Instance.PlaySFX((AudioClip)DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_slot_miss), null, 1.0f, -1f);
    }

    public void EnableTouchSuccess()
    {
        m_comboTextSuccess.SetActive(true);
        m_comboTextSuccess.GetComponent<Animator>().Play("ComboText_Success", 0, 0f);
    }

    public void EnableTouchLucky()
    {
        m_comboTextLucky.SetActive(true);
        m_comboTextLucky.GetComponent<Animator>().Play("ComboText_Lucky", 0, 0f);
        TMonoSingleton<SoundManager>.Instance.PlaySFX((AudioClip)DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_slot_lucky), null, 1.0f, -1f);
    }

    public void EnableTouchAwesome()
    {
        m_comboTextAwesome.SetActive(true);
        m_comboTextAwesome.GetComponent<Animator>().Play("ComboText_Awesome", 0, 0f);
    }

}
