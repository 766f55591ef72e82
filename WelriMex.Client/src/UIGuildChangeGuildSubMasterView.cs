/*
 * Lets guild members be appointed to or removed from the sub-admin role through a reusable member
 * list. Each row's button is labelled and wired according to the member's current type, and
 * pressing it sends the request at once, with no confirmation step. On success the rows are
 * rebuilt from the member list and the guild main view switches to tab 2. The close button hides
 * the view and then runs the callback set through SetCloseButtonEvent.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildChangeGuildSubMasterView : MonoBehaviour
{
    [SerializeField]
    private ScrollRect m_scrollRect;

    [SerializeField]
    private GameObject m_objectSelectGuildMemberCellPrefab;

    private VerticalReuseScrollView m_reuseScrollView;

    private PlayerInfo m_currentSelectedPlayerInfo;

    private Action m_closeButtonEvent;

    public void Initialize()
    {
        m_reuseScrollView = new VerticalReuseScrollView(0, m_scrollRect, m_objectSelectGuildMemberCellPrefab, 90, updateCell, m_scrollRect.content);
    }

    /// <summary>
    /// Sub-admins get the resign action and everyone else gets the appoint action, with
    /// SetSelectButton given false and true respectively. The current user's own row is disabled
    /// either way.
    /// </summary>
    private void updateCell(int cellIndex, GameObject cellObject)
    {
        GuildMemberInfo guildMemberInfo = TMonoSingleton<SocialManager>.Instance.MyGuildMemberList[cellIndex];

        UIGuildSelectGuildMemberCell cell = cellObject.GetComponent<UIGuildSelectGuildMemberCell>();
        cell.SetCell(TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][guildMemberInfo.uid]);

        if (guildMemberInfo.memberType == (uint)GuildMemberType.kSubAdmin)
        {
            cell.SetSelectButton(false);
            cell.SetSelectButtonText(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_resign"));
            cell.SetSelectButtonEvent(onSelectedCellForResign);
        }
        else
        {
            cell.SetSelectButton(true);
            cell.SetSelectButtonText(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_appoint"));
            cell.SetSelectButtonEvent(onSelectedCellForAppoint);
        }

        cell.EnableSelectButton(TMonoSingleton<UserManager>.Instance.UserProperty.uid != guildMemberInfo.uid);
    }

    private void onSelectedCellForAppoint(PlayerInfo playerInfo)
    {
        m_currentSelectedPlayerInfo = playerInfo;
        requestChangeSubAdmin(true, playerInfo.uid);
    }

    private void onSelectedCellForResign(PlayerInfo playerInfo)
    {
        m_currentSelectedPlayerInfo = playerInfo;
        requestChangeSubAdmin(false, playerInfo.uid);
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
    /// Resizes the list to MyGuildMemberList's count, which updateCell indexes directly. The flag
    /// picks ResetPosition when the view opens and Reset after a role change.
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

    public void SetCloseButtonEvent(Action closeButtonEvent)
    {
        m_closeButtonEvent = closeButtonEvent;
    }

    /// <summary>
    /// Hides the view first and then notifies, so the callback sees this view already inactive.
    /// </summary>
    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        Display(false);

        if (m_closeButtonEvent != null)
        {
            m_closeButtonEvent.Invoke();
        }
    }

    /// <summary>
    /// isAppoint chooses between appointing and removing. On success the rows are rebuilt so their
    /// labels match the new member types, and the main view moves to tab 2.
    /// </summary>
    private void requestChangeSubAdmin(bool isAppoint, ulong uid)
    {
        TMonoSingleton<SocialManager>.Instance.RequestChangeSubAdmin(uid, isAppoint, delegate (string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                updateScrollView(false);

                UIGuild uiGuild = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGuild) as UIGuild;
                uiGuild.GetMainView().Tab(2);
            }
            else
            {
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestChangeGuildName failed...\n({0})", error.ToString()));
            }
        });
    }
}
