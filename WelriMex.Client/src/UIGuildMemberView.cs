/*
 * Shows the guild's members, and for admins and sub-admins also the pending join requests, in one
 * reusable vertical scroll list. Initialize must run first to create the scroll view. Refresh then
 * shows the member count, requests member data and, depending on the player's role, the join
 * request list before it redraws. Join requests are listed first and members after them. Each
 * row's accept or kick handler sends a server request and then calls Refresh again.
 */
using System;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildMemberView : MonoBehaviour
{
    [SerializeField]
    private ScrollRect m_scrollRect;
    
    [SerializeField]
    private GameObject m_objectGuildMemberCellPrefab;
    
    [SerializeField]
    private Text m_textNumberOfGuildMembers;
    
    [SerializeField]
    private Text m_textNumberOfGuildMembersShadow;
    
    [SerializeField]
    private Image m_imageTabNewMark;

    /// <summary>
    /// Created in Initialize with updateGuildMemberCell as its callback for filling rows.
    /// </summary>
    private VerticalReuseScrollView m_reuseScrollView;

    public void Initialize()
    {
        m_reuseScrollView = new VerticalReuseScrollView(0, m_scrollRect, m_objectGuildMemberCellPrefab, 90,
            updateGuildMemberCell, m_scrollRect.content);
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void Refresh(Action taskDone = null)
    {
        // Shows the cached member count against the level's member_max right away;
        // updateGuildMembers later replaces it with the count from the loaded list.
        setNumberOfGuildMembersUI(
            (int) TMonoSingleton<SocialManager>.Instance.MyGuildInfo.member,
            TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[
                CommonDCUILogic.CalculateGuildLevel(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point)]
                .member_max);

        TMonoSingleton<SocialManager>.Instance.RequestGuildMemberData(
            TMonoSingleton<SocialManager>.Instance.MyGuildInfo.guildId,
            error =>
            {
                // If the member request fails, nothing further runs and taskDone is not called.
                if (string.IsNullOrEmpty(error))
                {
                    var playerGuildInfo =
                        TMonoSingleton<SocialManager>.Instance.FindGuildMemberInfo(TMonoSingleton<UserManager>.Instance
                            .UserProperty.uid);
                    if (playerGuildInfo != null)
                    {
                        var memberType = (GuildMemberType) playerGuildInfo.memberType;
                        // Only admins and sub-admins fetch the join request list; other roles
                        // redraw with whatever join list SocialManager already holds.
                        if (memberType == GuildMemberType.kAdmin || memberType == GuildMemberType.kSubAdmin)
                        {
                            TMonoSingleton<SocialManager>.Instance.RequestRequestedUserListToMyGuild(error2 =>
                            {
                                // If the request list fails, the new mark and rows are left
                                // unchanged, but taskDone still runs.
                                if (string.IsNullOrEmpty(error2))
                                {
                                    SetNewMark((TMonoSingleton<SocialManager>.Instance.GuildJoinInfoListToMyGuild
                                                   .Count > 0));
                                    updateGuildMembers();
                                }

                                if (taskDone != null)
                                {
                                    taskDone();
                                }
                            });
                        }
                        else
                        {
                            updateGuildMembers();
                            if (taskDone != null)
                            {
                                taskDone();
                            }
                        }
                    }
                    else if (taskDone != null)
                    {
                        // The local player was not found in the loaded member list, so only the
                        // callback runs.
                        taskDone();
                    }
                }
            });
    }

    public void SetNewMark(bool display)
    {
        m_imageTabNewMark.enabled = display;
    }

    private void setNumberOfGuildMembersUI(int current, int maximum)
    {
        var numberOfMembers = string.Format("{0} / {1}", current, maximum);
        m_textNumberOfGuildMembers.text = numberOfMembers;
        m_textNumberOfGuildMembersShadow.text = numberOfMembers;
    }

    private void updateGuildMembers()
    {
        // The row count is join requests plus members: 2 requests and 5 members give 7 rows.
        m_reuseScrollView.ChangeData(
            TMonoSingleton<SocialManager>.Instance.GuildJoinInfoListToMyGuild.Count +
            TMonoSingleton<SocialManager>.Instance.MyGuildMemberList.Count);
        m_reuseScrollView.ResetPosition();
        setNumberOfGuildMembersUI(TMonoSingleton<SocialManager>.Instance.MyGuildMemberList.Count,
            TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[
                CommonDCUILogic.CalculateGuildLevel(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point)]
                .member_max);
        Display(true);
    }

    private void updateGuildMemberCell(int cellIndex, GameObject cell)
    {
        cell.name = cellIndex.ToString();
        UIGuildMemberCell memberCell = cell.GetComponent<UIGuildMemberCell>();
        // Indexes below the request count are applicants, and both handlers are set on every call
        // because a cell can be reused for either kind of row.
        if (cellIndex < TMonoSingleton<SocialManager>.Instance.GuildJoinInfoListToMyGuild.Count)
        {
            memberCell.SetAcceptEvent(onSelectedAcceptButton);
            memberCell.SetKickButtonEvent(null);
            memberCell.SetCell(
                TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1]
                    [TMonoSingleton<SocialManager>.Instance.GuildJoinInfoListToMyGuild[cellIndex].uid], false);
        }
        else
        {
            // Later rows are shifted into the member list: with 2 requests, row 3 shows member 1.
            cellIndex -= TMonoSingleton<SocialManager>.Instance.GuildJoinInfoListToMyGuild.Count;
            memberCell.SetAcceptEvent(null);
            memberCell.SetKickButtonEvent(onSelectedKickButton);
            memberCell.SetCell(
                TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1]
                    [TMonoSingleton<SocialManager>.Instance.MyGuildMemberList[cellIndex].uid], true,
                TMonoSingleton<SocialManager>.Instance.MyGuildMemberList[cellIndex].memberType);
        }
    }

    private void onSelectedAcceptButton(bool accept, PlayerInfo playerInfo)
    {
        int guildMax =
            TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[
                CommonDCUILogic.CalculateGuildLevel(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point)]
                .member_max;
        int myGuildMemberCount = TMonoSingleton<SocialManager>.Instance.MyGuildMemberList.Count;
        // Only approving is blocked at capacity and declining always goes through; with member_max
        // 20 and 20 members, an accept is refused but a decline is sent.
        if (accept && myGuildMemberCount >= guildMax)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
                    "message_thenumberofguildmembersfull"));
            
            return;
        }

        // On success the whole view reloads, so both lists and the counts reflect the decision.
        TMonoSingleton<SocialManager>.Instance.RequestGuildAppect(playerInfo.uid, accept, error =>
        {
            if (string.IsNullOrEmpty(error))
            {
                Refresh();
            }
            else
            {
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                    string.Format("RequestGuildAppect failed...\n({0})", error.ToString()));
            }
        });
    }

    private void onSelectedKickButton(PlayerInfo playerInfo)
    {
        PopupViewDelegate popupDelegate = new PopupViewDelegate();
        popupDelegate.ButtonClicked += index =>
        {
            // Only button index 1 of the confirmation popup sends the ban; any other index does
            // nothing here.
            if (index == 1)
            {
                TMonoSingleton<SocialManager>.Instance.RequestGuildBan(playerInfo.uid, error =>
                {
                    if (string.IsNullOrEmpty(error))
                    {
                        Refresh();
                    }
                    else
                    {
                        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                            string.Format("RequestGuildBan failed...\n({0})", error.ToString()));
                    }
                });
            }
        };
        // The confirmation shows the player's nickname above the kick message, and the delegate
        // above handles the answer.
        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
            string.Format("{0}\n{1}", playerInfo.nickname,
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_guildkickuser")),
            true, popupDelegate);
    }
}
