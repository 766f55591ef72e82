using System;
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library;

/// <summary>
/// Draws over the board: the lines of a combo (each slot of it lights up and the next line waits
/// for payline_delay_time milliseconds), borders around chosen slots, the focus path of a slot
/// event and the dimmed background behind pay lines.
/// </summary>
public class PayLineRenderer : MonoBehaviour
{
    private SlotMachineRenderer m_slotMachineRenderer;
    private Func<int, int, SlotRenderer> m_getSlotRenderer;
    private UpdateTimer m_drawTimer = new UpdateTimer();

    private HashSet<Tuple<int, int>> m_borders = new HashSet<Tuple<int, int>>();
    private List<Tuple<int, int, int>> m_focusLines = new List<Tuple<int, int, int>>();
    private List<PayLineInfo> m_payLines = new List<PayLineInfo>();
    private bool m_isBackgroundDisplayed;

    public void Initialize(SlotMachineRenderer slotMachineRenderer)
    {
        m_slotMachineRenderer = slotMachineRenderer;
    }

    public void SetGetSlotRendererFunc(Func<int, int, SlotRenderer> getSlotRenderer)
    {
        m_getSlotRenderer = getSlotRenderer;
    }

    public void DisplayBackgroundAlphaImage(bool display)
    {
        m_isBackgroundDisplayed = display;
    }

    /// <summary>
    /// Shows one combo line ending on wheelIndex: its slots play their win animation, and end runs
    /// after the pay line delay (a fifth of it in speed-up mode).
    /// </summary>
    public void DrawPayLineInfo(int wheelIndex, PayLineInfo payLineInfo, bool isPaylineSpeedUpMode, int payLineCount, Action end)
    {
        m_payLines.Add(payLineInfo);
        for (int i = 0; i < payLineInfo.comboArray.Length && m_getSlotRenderer != null; i++)
        {
            m_getSlotRenderer(i, payLineInfo.comboArray[i]).PlaySlotWinAnimation();
        }

        float delay = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.payline_delay_time * 0.001f;
        m_drawTimer.Start(isPaylineSpeedUpMode ? delay * 0.2f : delay, () =>
        {
            if (end != null)
            {
                end();
            }
        });
    }

    public void CancelDrawingPayLine()
    {
        m_drawTimer.Stop();
        m_payLines.Clear();
    }

    /// <summary>
    /// Removes the drawn pay lines from index on.
    /// </summary>
    public void DisablePayLine(int index)
    {
        if (index < m_payLines.Count)
        {
            m_payLines.RemoveRange(index, m_payLines.Count - index);
        }
    }

    /// <summary>
    /// Borders around (wheel, slot) pairs.
    /// </summary>
    public void DrawBorder(List<Tuple<int, int>> slots)
    {
        m_borders.UnionWith(slots);
    }

    public void DisableBorder(List<Tuple<int, int>> slots)
    {
        m_borders.ExceptWith(slots);
    }

    public void DrawFocusBorder(int wheelIndex, int slotIndex)
    {
        m_borders.Add(new Tuple<int, int>(wheelIndex, slotIndex));
    }

    /// <summary>
    /// Links slotIndex on wheelIndex with nextSlotIndex on the next wheel.
    /// </summary>
    public void DrawFocusLine(int wheelIndex, int slotIndex, int nextSlotIndex)
    {
        m_focusLines.Add(new Tuple<int, int, int>(wheelIndex, slotIndex, nextSlotIndex));
    }

    public void DisableAllBorder()
    {
        m_borders.Clear();
        m_focusLines.Clear();
    }
}
