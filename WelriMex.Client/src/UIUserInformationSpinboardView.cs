/*
 * Fills a scroll list with one cell per spinboard data entry. Cells made on earlier calls are
 * reused, and new ones are added only when the pool is too small. For each data id, the view looks
 * up the user's spinboard info, configures the cell, wires the three button callbacks back to this
 * view and shows the cell; leftover cells are hidden. Craft and level-up both open the level-up
 * UI, and only level-up passes a screen type. A successful equip request rebuilds every cell from
 * the full spinboard data table.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIUserInformationSpinboardView : MonoBehaviour
{
    [SerializeField] private ScrollRect m_scrollRect;
    [SerializeField] private GameObject m_objectCellPrefab;

    /// <summary>
    /// Cell pool kept across calls; cells are never destroyed here, only shown or hidden.
    /// </summary>
    private List<UISpinboardCell> m_cells = new List<UISpinboardCell>();

    public void SetSpinboardCells(Dictionary<int, SpinboardData> dataDict)
    {
        // Zero or negative when the pool is already big enough, so the loop adds nothing; e.g. 5
        // entries and 3 cells creates 2 more.
        generateRequireSpinboardCell(dataDict.Count - m_cells.Count);

        int cellIndex = 0;
        foreach(int dataId in dataDict.Keys)
        {
            // Looked up again on every refresh, so each cell reflects the bag's current state for
            // that id.
            SpinboardInfo spinboardInfo = UserManager.Instance.UserSpinboardBag.FindSpinboardInfo(dataId);
            m_cells[cellIndex].SetSpinboard(cellIndex, dataId, dataDict[dataId].spinboardLevelDataDict, spinboardInfo);
            m_cells[cellIndex].SetButtonEvents(onSelectedCraftButton, onSelectedLevelUpButton, onSelectedEquipButton);
            m_cells[cellIndex].Display(true);

            cellIndex++;
        }

        // Hides cells left over from an earlier, larger data set.
        for (int unusedCellIndex = cellIndex; unusedCellIndex < m_cells.Count; unusedCellIndex++)
        {
            m_cells[unusedCellIndex].Display(false);
        }
    }

    private void generateRequireSpinboardCell(int requireCount)
    {
        for (int index = 0; index < requireCount; index++)
        {
            // Parented under the scroll content so the new cell lays out inside the scrolled list.
            m_cells.Add(InstantiationHelper.Instantiate<UISpinboardCell>(m_objectCellPrefab, m_scrollRect.content));
        }
    }

    private void onSelectedCraftButton(int dataId, SpinboardLevelData spinboardData)
    {
        SpinboardInfo spinboardInfo = UserManager.Instance.UserSpinboardBag.FindSpinboardInfo(dataId);

        UISpinboardLevelUpView ui = UIManager.Instance.GetUI(UIType.kSpinboardLevelUp) as UISpinboardLevelUpView;
        ui.SetSpinboard(dataId, spinboardInfo);
        // Opened without a screen type, unlike the level-up handler below.
        UIManager.Instance.Open(UIType.kSpinboardLevelUp);
    }

    private void onSelectedLevelUpButton(int dataId, SpinboardLevelData spinboardData, SpinboardInfo spinboardInfo)
    {
        UISpinboardLevelUpView ui = UIManager.Instance.GetUI(UIType.kSpinboardLevelUp) as UISpinboardLevelUpView;
        ui.SetSpinboard(dataId, spinboardInfo);
        UIManager.Instance.Open(UIType.kSpinboardLevelUp, (int)UISpinboardLevelUpView.ScreenType.LevelUp);
    }

    private void onSelectedEquipButton(int dataId, SpinboardLevelData spinboardData, SpinboardInfo spinboardInfo)
    {
        UserManager.Instance.UserSpinboardBag.RequestEquipSpinboard(spinboardInfo.spinboardId,
            (error)=>
            {
                if (string.IsNullOrEmpty(error))
                {
                    // Refreshes from the whole spinboard data table, not from the dictionary last
                    // passed in; a non-empty error leaves the cells unchanged.
                    SetSpinboardCells(LogicDataManager.Instance.SpinboardDataStorage.SpinboardDataDict);
                }
            });
    }
}
