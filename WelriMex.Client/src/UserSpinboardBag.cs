/*
 * Keeps the client's list of owned spinboards, one entry per spinboardId, and changes it after
 * unlock and equip requests to the server succeed. Both request methods show the UI indicator
 * before sending and hide it in each callback. They report back through taskDone: an empty string
 * means success, and anything else is the error text. After an unlock, the local list is found by
 * dataId and updated there. After an equip, the list is only read to name the board in an
 * analytics event.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using WelriMex.Logic;
using PelbeLor.Library;

public class UserSpinboardBag {

    /// <summary>
    /// AddSpinboard keeps at most one entry per spinboardId in this list; the Find methods return
    /// null when nothing matches.
    /// </summary>
    private List<SpinboardInfo> m_spinboardInfos = new List<SpinboardInfo>();

    public UserSpinboardBag() {

    }

    public List<SpinboardInfo> SpinboardInfos {
        get {
            return m_spinboardInfos;
        }
    }

    /// <summary>
    /// Throws away the current list instead of merging into it. If the input holds the same
    /// spinboardId twice, the later entry is the one kept.
    /// </summary>
    public void SetUserSpinboards( List<SpinboardInfo> spinboards) {
        m_spinboardInfos = new List<SpinboardInfo>();
        for (int i = 0; i < spinboards.Count; ++i) {
            AddSpinboard(spinboards[i]);
        }
    }

    /// <summary>
    /// Replaces an entry by spinboardId rather than updating it in place. The old object is removed
    /// and the new one appended, so an updated board moves to the end of the list.
    /// </summary>
    public void AddSpinboard(SpinboardInfo spinboard) {
        SpinboardInfo existedInfo = m_spinboardInfos.Find(board => {
            return board.spinboardId == spinboard.spinboardId;
        });
        if (existedInfo != null) {
            m_spinboardInfos.Remove(existedInfo);
        }
        m_spinboardInfos.Add(spinboard);
    }

    public SpinboardInfo FindSpinboardInfo(ulong spinboardId) {
        return m_spinboardInfos.Find(spinboardInfo => {
            return spinboardInfo.spinboardId == spinboardId;
        });
    }

    /// <summary>
    /// Overload chosen by argument type: an int argument searches dataId, while a ulong searches
    /// spinboardId.
    /// </summary>
    public SpinboardInfo FindSpinboardInfo(int dataId) {
        return m_spinboardInfos.Find(spinboardInfo => {
            return spinboardInfo.dataId == dataId;
        });
    }

    public void RequestUnlockSpinboard( int dataId, int level, Action<string> taskDone) {
        UIIndicator.Display(true, true);

        SpinboardUnlockRequest requestInfo = new SpinboardUnlockRequest();
        requestInfo.dataId = ( uint)dataId;
        requestInfo.level = (uint)level;

        NetworkManager.Instance.RequestMessage<SpinboardUnlockRequest, SpinboardUnlockResult>(requestInfo,
            spinboardUnlockResult => {

                // The server's level picks the event: level 1 is logged as a new board and any
                // other level as an upgrade. The board name always comes from its level-1 data.
                if (spinboardUnlockResult.spinboardInfo.level == 1) {
                    GoogleAnalyticsLS.LogEvent("Action", "Board", string.Format("ActionBoardMake {0}", LogicDataManager.Instance.StringBagStorage.GetString(LogicDataManager.Instance.SpinboardDataStorage.SpinboardDataDict[(int)spinboardUnlockResult.spinboardInfo.dataId].spinboardLevelDataDict[1].name)));
                } else {
                    GoogleAnalyticsLS.LogEvent("Action", "Board", string.Format("ActionBoardUpgrade {0}", LogicDataManager.Instance.StringBagStorage.GetString(LogicDataManager.Instance.SpinboardDataStorage.SpinboardDataDict[(int)spinboardUnlockResult.spinboardInfo.dataId].spinboardLevelDataDict[1].name)));
                }

                // Found by dataId. An existing board goes up by exactly one level locally; the
                // level the server returned is not copied.
                SpinboardInfo spinboardInfo = this.FindSpinboardInfo(dataId);
                if (spinboardInfo != null) {
                    ++spinboardInfo.level;
                } else {
                    // A new board reported at level 0 is stored as level 1.
                    if (spinboardUnlockResult.spinboardInfo.level == 0) {
                        spinboardUnlockResult.spinboardInfo.level = 1;
                    }
                    this.AddSpinboard(spinboardUnlockResult.spinboardInfo);
                }

                taskDone.Invoke(string.Empty);
                UIIndicator.Display(false, true);
            },
            error => {
                taskDone.Invoke(error.ToString());
                UIIndicator.Display(false, true);
            });
    }

    public void RequestEquipSpinboard(ulong spinboardId, Action<string> taskDone) {
        UIIndicator.Display(true, true);

        SpinboardEquipRequest requestInfo = new SpinboardEquipRequest();
        requestInfo.spinboardId = spinboardId;
        NetworkManager.Instance.RequestMessage<SpinboardEquipRequest>(requestInfo,
            () => {

                // The equipped id is stored even when the board is not in the local list; only the
                // analytics event needs the local entry.
                UserManager.Instance.UserProperty.spinboard = spinboardId;
                SpinboardInfo spinboardInfo = this.FindSpinboardInfo(spinboardId);
                if (spinboardInfo != null) {
                    GoogleAnalyticsLS.LogEvent("Action", "Board", string.Format("ActionBoardSelect {0}", LogicDataManager.Instance.StringBagStorage.GetString(LogicDataManager.Instance.SpinboardDataStorage.SpinboardDataDict[(int)spinboardInfo.dataId].spinboardLevelDataDict[1].name)));
                }
                taskDone.Invoke(string.Empty);
                UIIndicator.Display(false, true);
            },
            error => {
                taskDone.Invoke(error.ToString());
                UIIndicator.Display(false, true);
            });
    }
}
