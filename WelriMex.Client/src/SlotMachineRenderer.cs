/*
 * Abstract base for slot machine renderers. It instantiates the machine prefab under m_parent,
 * then in a fixed order dresses the frame, collects the wheel renderers, hooks up the pay line
 * renderer and fills the name label, using either PvP art or the player's machine id and level.
 * After setup it forwards spin, stop and result calls to the WheelRenderer list by wheel index,
 * and turns a spin result's pay lines into spawned line segment objects. Subclasses supply
 * SpinMachine and Spin and must assign m_parent before calling loadPrefabObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using PelbeLor.Library;

using WelriMex.Logic;

public abstract class SlotMachineRenderer : PrefabObject
{
    public const float m_kWheelMargin = 120;
    public const float m_kSlotMargin = 112f;

    public int m_kNormalWheelCount = 5;

    public SlotMachineRenderer()
    {
        m_wheelList = new List<WheelRenderer>();
    }

    protected List<WheelRenderer> m_wheelList;
    protected PayLineRenderer m_payLineRenderer;
    protected Transform m_parent;

    protected Image m_backFrameGroundImage_1;
    protected Image m_backFrameGroundImage_2;
    protected Text m_textName;
    protected Text m_textNameShadow;

    /// <summary>
    /// Border heights indexed by machine id minus one: ids 1 to 4 give 501 and id 5 gives 518,
    /// while larger ids keep the prefab's height.
    /// </summary>
    private float[] m_arraySpinboardSize = new float[] {
        501 ,
        501 ,
        501 ,
        501 ,
        518 
    };

    public abstract void SpinMachine(System.Action wheelSpinCallback); // 모든 휠 스핀시작.
    public abstract void Spin(int wheelIndex, int stopIndex = 0, System.Action wheelSpinCallback = null);   // 해당 휠 스핀시작. 

    protected override void loadPrefabObject(string path, Vector3 scale, float z = 0, bool isScale = true)
    {
        // The prefab is instantiated and parented first because every step of initializeComponent
        // looks up children of m_prefabObject.
        m_prefabObject = InstantiationHelper.Instantiate(TMonoSingleton<ResourceManager>.Instance.Load<GameObject>(path));
        InstantiationHelper.SetParent(m_prefabObject, m_parent, false);

        initializeComponent();
    }

    protected override void initializeComponent()
    {
        setFrame();
        setWheelList();
        setPayLineRenderer();

        setNameText();
    }

    void setFrame()
    {
        WelriMex.Logic.DungeonType dungeonType = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType();
        bool isPVPMode = (dungeonType == DungeonType.kPvP);

        m_backFrameGroundImage_1 = m_prefabObject.transform.FindChild("Position/Frames (1)/Image Background").GetComponent<Image>();
        m_backFrameGroundImage_2 = m_prefabObject.transform.FindChild("Position/Frames (2)/Image Border").GetComponent<Image>();

        // PvP uses fixed art from the spinboardbackground bundle and a fixed border height of 530;
        // other modes take the art names from the spinboard level data for the player's machine id
        // and level.
        if (isPVPMode)
        {
            m_backFrameGroundImage_1.sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("spinboardbackground", "slot_bg_pvp");
            m_backFrameGroundImage_2.sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("spinboardbackground", "slot_top_pvp");
            m_backFrameGroundImage_2.rectTransform.sizeDelta = new Vector2(m_backFrameGroundImage_2.rectTransform.sizeDelta.x, 530.0f);
        }
        else
        {
            int machineID = TMonoSingleton<UserManager>.Instance.GetPlayerInfo().slotmachineInfo.slotMachineId;
            int machineLevel = TMonoSingleton<UserManager>.Instance.GetPlayerInfo().slotmachineInfo.slotMachineLevel;
            var spinboardLevelData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[machineID].spinboardLevelDataDict[machineLevel];

            string resource_bg = spinboardLevelData.resource_bg;
            string resource_top = spinboardLevelData.resource_top;

            m_backFrameGroundImage_1.sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("spinboardbackground", resource_bg);
            m_backFrameGroundImage_2.sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("spinboardbackground", resource_top);

            // Bounds the index from above: machine id 6 gives index 5, which equals the array
            // length, so the border keeps its prefab height.
            if (machineID - 1 < m_arraySpinboardSize.Length) {
                m_backFrameGroundImage_2.rectTransform.sizeDelta = new Vector2(m_backFrameGroundImage_2.rectTransform.sizeDelta.x, m_arraySpinboardSize[machineID-1]);
            }
        }

        // Only the background is sized to its sprite; the border keeps its prefab width and the
        // height set above.
        m_backFrameGroundImage_1.SetNativeSize();
    }

    void setWheelList()
    {
        int machineId = TMonoSingleton<UserManager>.Instance.GetPlayerInfo().slotmachineInfo.slotMachineId;

        // Wheels are found by 1-based child names (Wheel1_tutorial to Wheel5_tutorial at the
        // default count) and stored at 0-based positions, which every index-based method in this
        // class relies on.
        for (int i = 0; i < (int)m_kNormalWheelCount; i++)
        {
            WheelRenderer wheel = m_prefabObject.transform.FindChild($"Position/WheelMask/Wheel{i + 1}_tutorial").GetComponent<WheelRenderer>();

            // Wheels are appended in order, so when wheel i is initialized wheel i+1 is not yet in
            // the list; it is looked up in the prefab instead, and the last wheel gets null.
            WheelRenderer nextWheel = i + 1 < m_kNormalWheelCount ? m_prefabObject.transform.FindChild($"Position/WheelMask/Wheel{i + 2}_tutorial").GetComponent<WheelRenderer>() : null;
            wheel.Initialize(nextWheel, machineId);
            
            if(i+1 > m_kNormalWheelCount)
            {
                wheel.gameObject.SetActive(false);
            }
            
            m_wheelList.Add(wheel);
        }
    }

    void setPayLineRenderer()
    {
        m_payLineRenderer = m_prefabObject.transform.FindChild("Position/Effects/PayLines").GetComponent<PayLineRenderer>();
        m_payLineRenderer.Initialize(this);
    }

	/// <summary>
	/// Virtual so subclasses can label the machine differently. PvP clears both texts; otherwise
	/// the level data's name is a string id, resolved through StringBagStorage and written to both
	/// the label and its shadow child so the two match.
	/// </summary>
	protected virtual void setNameText()
	{
        m_textName = m_prefabObject.transform.FindChild("Position/Frames (2)/Text Spinboard Name").GetComponent<Text>();
        m_textNameShadow = m_prefabObject.transform.FindChild("Position/Frames (2)/Text Spinboard Name/Text").GetComponent<Text>();

        WelriMex.Logic.DungeonType dungeonType = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType();
        bool isPVPMode = (dungeonType == DungeonType.kPvP);

		if (isPVPMode == true)
		{
            m_textName.text = "";
            m_textNameShadow.text = "";
		}
		else
		{
            int machineID = TMonoSingleton<UserManager>.Instance.GetPlayerInfo().slotmachineInfo.slotMachineId;
            int machineLevel = TMonoSingleton<UserManager>.Instance.GetPlayerInfo().slotmachineInfo.slotMachineLevel;
            
            var sid = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[machineID].spinboardLevelDataDict[machineLevel].name;
            string skillName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(sid);
            
            m_textName.text = skillName;
            m_textNameShadow.text = skillName;
        }
    }

    public void DisplayPayLineBackground(bool display)
    {
        m_payLineRenderer.DisplayBackgroundAlphaImage(display);
    }

    public void TouchWheelStop(int wheelIndex)
    {
        m_wheelList[wheelIndex].PerfactStop();
    }

    public void StopSpinning(SlotMachineSpinResult result, int index, bool havePayLine, List<SlotType> disableSlotTypes, System.Action spinningStopped = null, bool isFever = false)
    {
        // The wheel receives its own column of the result and the disabled types before Stop is
        // called. The second Stop argument is the wheel index, except in fever mode where every
        // wheel passes 1; wheel 3, for example, passes 3 normally and 1 when isFever is true.
        m_wheelList[index].SetResult(result.wheels[index], disableSlotTypes);
        m_wheelList[index].Stop(spinningStopped, isFever ? 1 : index);
    }

    public void ChangeResult(SlotMachineSpinResult result, int wheelIndex)
    {
        // The disabled types are read from the current dungeon's user on each call rather than
        // passed in, and the wheel's slot images are reapplied straight away.
        var disableSlotTypes = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer).GetDisableSlotTypes();
        m_wheelList[wheelIndex].SetResult(result.wheels[wheelIndex], disableSlotTypes);
        m_wheelList[wheelIndex].ApplyResultSlotImages();
    }

    /// <summary>
    /// Walks the first five wheels and calls AutoStop, with the wheel index, only on wheels that
    /// are still spinning.
    /// </summary>
    public void AllStop()
    {
        for (int i = 0; i < 5; ++i)
        {
            WheelRenderer wheel = m_wheelList[i];
            if (wheel.IsStop() == false)
            {
                wheel.AutoStop(i);
            }
        }
    }

    /// <summary>
    /// When isEnable is true each stopped slot's event object is hidden, and when it is false the
    /// object is shown; SetRandomType runs in both cases, and wheels without a stop slot are
    /// skipped.
    /// </summary>
    public void PauseWheel(bool isEnable)
    {
        for (int i = 0; i < (int)5; ++i)
        {
            WheelRenderer wheel = m_wheelList[i];

            if (null != wheel.GetStopSlot())
            {
                wheel.GetStopSlot().GetEventObject().SetActive(!isEnable);
                wheel.GetStopSlot().SetRandomType();
            }
        }
    }

    public WheelRenderer GetWheelRenderer(int index)
    {
        return m_wheelList[index];
    }

    public void ShowPayLineInfo(int wheelIndex, PayLineInfo payLineInfo, bool isPaylineSpeedUpMode, int payLineCount, System.Action payLineEndFunc)
    {
        m_payLineRenderer.DrawPayLineInfo(wheelIndex, payLineInfo, isPaylineSpeedUpMode, payLineCount, payLineEndFunc);
    }

    public PayLineRenderer GetPayLineRenderer()
    {
        return m_payLineRenderer;
    }

    /// <summary>
    /// Plays the combo effect sound only when isCombo is false; wheelIndex and slotIndex play no
    /// part in this method.
    /// </summary>
    public void EnableHighLight(int wheelIndex, int slotIndex, bool isCombo = false)
    {
        if (isCombo == false)
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX((AudioClip)DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.comboEffect1), null, 1.0f, 0.7f);
        }
    }

    public void SetTransformParent(Transform parent)
    {
        m_parent = parent;
    }

    /// <summary>
    /// Each pay line's comboArray holds one slot index per consecutive wheel, and each neighbouring
    /// pair becomes a segment keyed by the earlier wheel j-1, its slot and the direction.
    /// </summary>
    public List<GameObject> ShowResultLine(SlotMachineSpinResult result)
    {
        List<Dictionary<int, List<PayLineInfo>>> payLines = result.payLines;
        List<Tuple<int, Tuple<int, PayLineType>>> payLineList = new List<Tuple<int, Tuple<int, PayLineType>>>();

        foreach (Dictionary<int, List<PayLineInfo>> dictionary in payLines)
        {
            foreach (KeyValuePair<int, List<PayLineInfo>> pair in dictionary)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    PayLineInfo info = pair.Value[i];

                    // A single entry has no neighbour pair to connect; cross combos are also
                    // skipped and produce no segments.
                    if (info.comboArray.Length <= 1)
                    {
                        continue;
                    }

                    // -1 marks that no previous wheel has been read yet, so the first entry only
                    // primes combo.
                    int combo = -1;

                    if (info.comboType == WelriMex.Logic.PayLineComboType.CrossCombo)
                    {
                        continue;
                    }

                    for (int j = 0; j < info.comboArray.Length; j++)
                    {
                        if (combo != -1)
                        {
                            PayLineType type = PayLineType.None;
                            
                            // Slot indexes grow downward, because drawResultLine lowers y as the
                            // index rises, so a larger next index is a down diagonal. For example,
                            // comboArray {0, 1, 1} yields (wheel 0, slot 0, downDiagonal) and
                            // (wheel 1, slot 1, straight).
                            if (info.comboArray[j] == combo)
                            {
                                type = PayLineType.straight;
                            }
                            else if (info.comboArray[j] > combo)
                            {
                                type = PayLineType.downDiagonal;
                            }
                            else
                            {
                                type = PayLineType.upDiagonal;
                            }

                            // Pay lines that share a segment would otherwise spawn it twice; the
                            // check keeps only the first occurrence.
                            if (checkPayLineList(payLineList, j - 1, combo, type))
                            {
                                payLineList.Add(new Tuple<int, Tuple<int, PayLineType>>(j - 1, new Tuple<int, PayLineType>(combo, type)));
                            }
                        }

                        combo = info.comboArray[j];
                    }
                }
            }
        }
        
        return drawResultLine(payLineList);
    }

    List<GameObject> drawResultLine(List<Tuple<int, Tuple<int, PayLineType>>> payLineList)
    {
        List<GameObject> resultLineList = new List<GameObject>();

        foreach (Tuple<int, Tuple<int, PayLineType>> tuple in payLineList)
        {
            int wheelIndex = tuple.Item1;
            int slotIndex = tuple.Item2.Item1;
            PayLineType type = tuple.Item2.Item2;

            GameObject resultPayLine = TMonoSingleton<RendererManager>.Instance.Spawn(type);
            float x = 0, y = 0;
            Vector3 scale = new Vector3(1, 1, 1);

            if (type == PayLineType.straight)
            {
                // Wheels sit 120 apart starting at x = -178, so wheel 4 starts at 302. Straight
                // segments sit on their slot's row, 164.8 minus 112.4 per slot, which puts slot 1
                // at 52.4.
                x = -178 + wheelIndex * 120;
                y = 164.8f - slotIndex * 112.4f;
            }
            else if (type == PayLineType.upDiagonal)
            {
                // A diagonal is centred between its two rows. An up segment from slot s to s-1
                // centres at 164.8 - (s - 0.5) * 112.4, which equals 221 - s * 112.4, and the
                // negative Y scale mirrors it vertically. The down case uses 108.6 in the same
                // way.
                x = -178 + wheelIndex * 120;
                y = 221 - slotIndex * 112.4f;
                scale = new Vector3(1, -1, 1);
            }
            else
            {
                x = -178 + wheelIndex * 120;
                y = 108.6f - slotIndex * 112.4f;
            }

            var uiInGame = (UIInGame)TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame);
            var parent = uiInGame.GetSlotView().GetSlotMachineParent();
            // Each segment is parented under the slot machine parent and collected into the
            // returned list, so the caller holds every spawned object.
            resultPayLine.transform.SetParent(parent);
            resultPayLine.transform.localScale = scale;
            resultPayLine.transform.localPosition = new Vector3(x, y, 0);
            resultLineList.Add(resultPayLine);
        }

        return resultLineList;
    }

    /// <summary>
    /// Returns true only when no entry matches all three of wheel, slot and type, meaning the
    /// segment is new; it checks by a linear scan.
    /// </summary>
    bool checkPayLineList(List<Tuple<int, Tuple<int, PayLineType>>> payLineList, int wheelIndex, int slotIndex, PayLineType type)
    {
        foreach (Tuple<int, Tuple<int, PayLineType>> tuple in payLineList)
        {
            if (tuple.Item1 != wheelIndex)
            {
                continue;
            }

            if (tuple.Item2.Item1 != slotIndex)
            {
                continue;
            }

            if (tuple.Item2.Item2 != type)
            {
                continue;
            }

            return false;
        }

        return true;
    }
}
