/*
 * Lets the guild master hand the role to another member. A reusable vertical list shows one row
 * per entry in MyGuildMemberList; picking a row opens a confirmation panel with that member's
 * nickname, and the yes button sends the change request for the stored selection. Initialize must
 * run before Display(true), because it builds the scroll view that Display refills. On success the
 * guild UI is refreshed, and both this view and the master's simple view are hidden.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildChangeGuildMasterView : MonoBehaviour
{
    [SerializeField]
    private ScrollRect m_scrollRect;

    [SerializeField]
    private GameObject m_objectSelectGuildMemberCellPrefab;

    private VerticalReuseScrollView m_reuseScrollView;
    
    private PlayerInfo m_currentSelectedPlayerInfo;

    [SerializeField]
    private GameObject m_objectDescriptionView;

    [SerializeField]
    private Text m_textTargetGuildMasterNickname;

    [SerializeField]
    private Text m_textTargetGuildMasterNicknameShadow;

    private Action<ulong> m_selectedTargetGuildMasterEvent;

    public void Initialize()
    {
        m_reuseScrollView = new VerticalReuseScrollView(0, m_scrollRect, m_objectSelectGuildMemberCellPrefab, 90, updateCell, m_scrollRect.content);
    }

    /// <summary>
    /// cellIndex indexes MyGuildMemberList directly, and the player details come from the kDeck1
    /// player dictionary keyed by that member's uid. The current user's own row has its button
    /// disabled, so the master cannot pick themselves.
    /// </summary>
    private void updateCell(int cellIndex, GameObject cellObject)
    {
        GuildMemberInfo guildMemberInfo = TMonoSingleton<SocialManager>.Instance.MyGuildMemberList[cellIndex];

        UIGuildSelectGuildMemberCell cell = cellObject.GetComponent<UIGuildSelectGuildMemberCell>();
        cell.SetCell(TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][guildMemberInfo.uid]);
        cell.SetSelectButton(true);
        cell.SetSelectButtonText(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_entrust"));
        cell.SetSelectButtonEvent(onSelectedCell);
        cell.EnableSelectButton(TMonoSingleton<UserManager>.Instance.UserProperty.uid != guildMemberInfo.uid);
    }

    /// <summary>
    /// Only stores the choice and opens the confirmation panel; no request is sent until
    /// OnClickYesButton.
    /// </summary>
    private void onSelectedCell(PlayerInfo playerInfo)
    {
        m_currentSelectedPlayerInfo = playerInfo;
        setTargetGuildMasterNickname(playerInfo.nickname);
        displayDescriptionView(true);
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);

        if (display)
        {
            updateScrollView(true);
        }
        else
        {
            m_currentSelectedPlayerInfo = null;
        }
    }

    /// <summary>
    /// Back closes the confirmation panel first, then the view. Returns true when the press was
    /// handled, and false when the view was already inactive.
    /// </summary>
    public bool OnBackPressed()
    {
        if (gameObject.activeSelf)
        {
            if (m_objectDescriptionView.activeSelf)
            {
                displayDescriptionView(false);
            }
            else
            {
                Display(false);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Resizes the list to the current member count before the rows are rebuilt, because updateCell
    /// indexes that same list.
    /// </summary>
    private void updateScrollView(bool resetPosition)
    {
        m_reuseScrollView.ChangeData(TMonoSingleton<SocialManager>.Instance.MyGuildMemberList.Count);

        if (resetPosition)
        {
            m_reuseScrollView.ResetPosition();
        }
        else
        {
            m_reuseScrollView.Reset();
        }
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        Display(false);
    }

    private void displayDescriptionView(bool display)
    {
        m_objectDescriptionView.SetActive(display);
    }

    private void setTargetGuildMasterNickname(string nickname)
    {
        m_textTargetGuildMasterNickname.text = nickname;
        m_textTargetGuildMasterNicknameShadow.text = nickname;
    }

    public void OnClickCloseDescriptionViewButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        displayDescriptionView(false);
    }

    public void SetSelectedTargetGuildMasterEvent(Action<ulong> selectedTargetGuildMasterEvent)
    {
        m_selectedTargetGuildMasterEvent = selectedTargetGuildMasterEvent;
    }

    /// <summary>
    /// Needs a row to have been selected, because hiding the view clears
    /// m_currentSelectedPlayerInfo. The guild UI is refreshed before this view closes.
    /// </summary>
    public void OnClickYesButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        TMonoSingleton<SocialManager>.Instance.RequestChangeAdmin(m_currentSelectedPlayerInfo.uid, delegate (string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                displayDescriptionView(false);

                UIGuild uiGuild = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGuild) as UIGuild;
                uiGuild.Refresh(0);
                Display(false);
                uiGuild.GetMainView().GetSimpleViewForMaster().Display(false);
            }
            else
            {
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestChangeAdmin failed...\n({0})", error.ToString()));
            }
        });
    }
}
