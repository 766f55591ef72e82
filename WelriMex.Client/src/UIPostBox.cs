/*
 * Shows the player's mail box: the post list from UserManager.Instance.PostBag.PostBox is turned
 * into ClientMail entries, which a reusable vertical scroll view draws as cells. A mail is flagged
 * new when its id is missing from a saved set of seen ids, which is kept in PlayerPrefs per
 * nickname and grows each time the list is refreshed or closed. Claiming one mail or all mails
 * filters out expired ones, and claim-all also applies the saved reward-type toggles. Friend point
 * claims are capped by the remaining friend point room, and the result comes back from
 * PostBag.ReceivePost. InitializeData must run before Display or UpdateData, because it loads the
 * seen ids and creates the scroll view.
 */
using System;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIPostBox : UIBase
{
    [SerializeField]
    private ScrollRect m_scrollRect;
    [SerializeField]
    private Transform m_cellParent;
    [SerializeField]
    private ButtonController m_buttonGetAll;
    [SerializeField]
    private GameObject m_objectEmptyMailIcon;
    [SerializeField]
    private UIMailResultPopup m_result;

    private VerticalReuseScrollView m_scrollView;

    private GameObject m_cellPrefab;

    /// <summary>
    /// Ids of mails already shown, loaded in load and written back by save; recordIds only adds to
    /// it.
    /// </summary>
    private List<ulong> m_currentMailIds;

    /// <summary>
    /// Current mails, indexed the same way as scroll cells; setMails replaces it and
    /// displayResultView removes claimed entries.
    /// </summary>
    List<ClientMail> m_mailData;

    /// <summary>
    /// Indexed by CheckType; each toggle's state is stored under the PlayerPrefs key "mailcheck"
    /// plus its index.
    /// </summary>
    [SerializeField]
    private List<Toggle> m_toggleList;

    /// <summary>
    /// Values double as indexes into m_toggleList and as the suffix of the mailcheck PlayerPrefs
    /// keys.
    /// </summary>
    private enum CheckType
    {
        Energy = 0,
        Gold = 1,
        Cash = 2,
        FriendPoint = 3,
        Item = 4,
    }

    public override void Initialize()
    {
        // The handler calls setMails and refreshView, so a mail arriving before InitializeData
        // would hit a null seen-id list or scroll view.
        DCEvent.ArrivedNewMailEvent += UpdateData;
        m_isInitialized = true;
    }

    public override void Dispose()
    {
        DCEvent.ArrivedNewMailEvent -= UpdateData;
    }

    public override void Open()
    {
        checkInitialize();
        gameObject.SetActive(true);
    }

    public override void Display(int type = 0)
    {
        base.Display(type);
        // The list is rebuilt here so the new flags are computed before refreshView records these
        // ids as seen.
        setMails(UserManager.Instance.PostBag.PostBox);
        refreshView();
    }

    public override bool OnBackPressed()
    {
        if (m_result.gameObject.activeSelf)
        {
            m_result.Display(false);
            return true;
        }
        return base.OnBackPressed();
    }

    public override void Close()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // Records every listed id so that none of these mails shows as new on the next opening.
        recordIds(m_mailData);
        for (int i = 0; i < m_mailData.Count; i++)
        {
            m_mailData[i].Read();
        }
        gameObject.SetActive(false);
        SendClosedEvent();
    }

    public override UIType GetUIType()
    {
        return UIType.kPostBox;
    }

    public void InitializeData()
    {
        load();

        m_mailData = new List<ClientMail>();
        m_cellPrefab = Resources.Load<GameObject>("Prefabs/PostBox/Post Cell");
        // Cells are created from the prefab and filled on demand through OnChangeCellIndex.
        m_scrollView = new VerticalReuseScrollView(0, m_scrollRect, m_cellPrefab, 106, OnChangeCellIndex, m_cellParent);
        setMails(UserManager.Instance.PostBag.PostBox);
    }

    public void UpdateData(PostInfo post)
    {
        setMails(UserManager.Instance.PostBag.PostBox);
        refreshView();
    }

    private void setMails(List<PostInfo> postBox)
    {
        m_mailData = new List<ClientMail>();
        foreach (var post in postBox)
        {
            // This is evaluated before refreshView's recordIds runs, so the new flag survives for
            // this one display.
            var isNew = !m_currentMailIds.Contains(post.postId);
            m_mailData.Add(GetMailData(post, isNew));
        }
    }

    private ClientMail GetMailData(PostInfo post, bool isNew = false)
    {
        // A type of 1 means the field holds literal text; any other value is used as a lookup key
        // into StringBagStorage.
        var title = post.title_type == 1 ? post.title : LogicDataManager.Instance.StringBagStorage.GetString(post.title);
        var message = post.message_type == 1 ? post.message : LogicDataManager.Instance.StringBagStorage.GetString(post.message);
        var postAttr =
            post.message_attr_type == 1 ? post.message_attr : LogicDataManager.Instance.StringBagStorage.GetString(post.message_attr);
        return new ClientMail(post.postId, title, message, postAttr, TimeUtility.GetTimeFromTimestamp(post.expireDateTimestamp), post.reward, isNew);
    }

    private void OnChangeCellIndex(int index, GameObject cell)
    {
        var mailCell = cell.GetComponent<UIMailCell>();
        mailCell.SetCellIndex(index);
        mailCell.SetGetButtonEvent(GetButtonClicked);
        mailCell.SetMailData(m_mailData[index]);
        // The name carries the cell index, so cell 2 gets "Button_PostBox_Get_2_Tutorial".
        mailCell.SetGetButtonName(string.Format("Button_PostBox_Get_{0}_Tutorial", index));
    }

    private void GetButtonClicked(int index)
    {
        requestGetMail(false, m_mailData[index]);
    }

    /// <summary>
    /// Gathers the reward of each claimed mail for the popup and drops the claimed mails from the
    /// local list without reloading the post box.
    /// </summary>
    private void displayResultView(List<ClientMail> dataList)
    {
        var rewardInfoList = new List<RewardInfo>();
        for (int index = 0; index < dataList.Count; index++)
        {
            rewardInfoList.Add(dataList[index].RewardInfo);
            m_mailData.Remove(dataList[index]);
        }
        // Passing false keeps the current scroll position after removal instead of jumping to the
        // top.
        refreshView(false);
        m_result.DrawPopup(rewardInfoList);
        m_result.Display(true);
    }
        
    private void refreshView(bool shouldResetPosition = true)
    {
        // Marks everything now listed as seen and read, so later setMails calls will not flag
        // these mails as new.
        recordIds(m_mailData);
        for (int i = 0; i < m_mailData.Count; i++)
        {
            m_mailData[i].Read();
        }

        m_scrollView.ChangeData(m_mailData.Count);
        if (shouldResetPosition)
        {
            m_scrollView.ResetPosition();
        }
        else
        {
            m_scrollView.Refresh();
        }

        if (m_mailData.Count > 0)
        {
            m_buttonGetAll.gameObject.SetActive(true);
            m_objectEmptyMailIcon.SetActive(false);
        }
        else
        {
            m_buttonGetAll.gameObject.SetActive(false);
            m_objectEmptyMailIcon.SetActive(true);
        }

        for (int i = 0; i < m_toggleList.Count; i++)
        {
            // A missing key defaults to 1, so every reward type starts switched on.
            var check = PlayerPrefs.GetInt(string.Format("mailcheck{0}",i),1);
            m_toggleList[i].isOn = check == 1 ? true : false;
        }
    }

    public void OnClickCheck(int index)
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // Only the stored value changes here; the new state matters the next time claim-all runs.
        PlayerPrefs.SetInt(string.Format("mailcheck{0}", index), m_toggleList[index].isOn ? 1 : 0);
    }

    public void OnClickGetAll()
    {
        requestGetMail(true);
    }

    // mail == null : OnClickGetAll, True : OnClickGetButton
    private void requestGetMail(bool isAll, ClientMail mail = null)
    {
        var allowMails = new List<ClientMail>();

        int friendpoint;
        bool totalOverPoint;
        int i;
        RewardType rewardtype;
        List<ulong> ids;
        int j;

        var clientMails = new List<ClientMail>();
        if (mail != null)
        {
            // An expired single mail leaves clientMails empty, which ends in the generic failure
            // message.
            var diff = mail.ExpireDateTime - DateTime.UtcNow;
            if (diff.TotalSeconds > 0)
            {
                clientMails.Add(mail);
            }
        }
        else
        {
            clientMails = m_mailData.FindAll(clientMail =>
            {
                var diff = clientMail.ExpireDateTime - DateTime.UtcNow;
                return diff.TotalSeconds > 0;
            });
        }

        // 친구포인트는 두개 이상 보상획득 가능시에 최초에 보상유저 소유 돈을 체크한다.(Max - Current,앞탭의 소유돈은 초기화 되지 않는다.)
        friendpoint = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.fp_max - UserManager.Instance.FriendPoint;

        // 친구포인트가 오버될경우 체크(Total돈 오버)
        totalOverPoint = false;

        // Walks the candidates in list order and spends the friend point room greedily. Example:
        // fp_max 100 and 70 owned give a room of 30; mails of 20, 15 and 10 points go accept (10
        // left), reject (totalOverPoint set), accept (0 left).
        for (i = 0; i < clientMails.Count; i++)
        {
            rewardtype = (RewardType) clientMails[i].RewardInfo.rewardType;
            // Random gifts are never taken by claim-all; a single claim takes the gift and stops
            // the loop.
            if (rewardtype == RewardType.kRandomGift)
            {
                if (isAll)
                {
                    continue;
                }
                allowMails.Add(clientMails[i]);
                break;
            }

            if (rewardtype == RewardType.kFriendPoint)
            {
                if (isAll && rewardtype == RewardType.kFriendPoint && !m_toggleList[(int) CheckType.FriendPoint].isOn)
                {
                    continue;
                }

                // A mail fits only if the room stays at zero or above after subtracting it; a
                // rejected mail does not lower the room.
                if (0 <= friendpoint - clientMails[i].RewardInfo.amount)
                {
                    allowMails.Add(clientMails[i]);
                    friendpoint -= clientMails[i].RewardInfo.amount;
                }
                else
                {
                    totalOverPoint = true;
                    continue;
                }
            }
            else if (rewardtype == RewardType.kMonsterCard || rewardtype == RewardType.kEquipment)
            {
                // Monster cards and equipment can only be claimed one at a time.
                if (isAll)
                {
                    continue;
                }
                allowMails.Add(clientMails[i]);
            }
            else
            {
                if (isAll)
                {
                    // Only stamina, gold, cash and item rewards are filtered by toggles; any other
                    // type falls through and is claimed.
                    if (rewardtype == RewardType.kStamina && !m_toggleList[(int) CheckType.Energy].isOn)
                    {
                        continue;
                    }
                    if (rewardtype == RewardType.kGold && !m_toggleList[(int) CheckType.Gold].isOn)
                    {
                        continue;
                    }
                    if (rewardtype == RewardType.kCash && !m_toggleList[(int) CheckType.Cash].isOn)
                    {
                        continue;
                    }
                    if (rewardtype == RewardType.kItem && !m_toggleList[(int) CheckType.Item].isOn)
                    {
                        continue;
                    }
                }
                
                allowMails.Add(clientMails[i]);

            }
        }

        ids = new List<ulong>();
        for (j = 0; j < allowMails.Count; j++)
        {
            ids.Add(allowMails[j].Id);
        }

        if (ids.Count > 0)
        {
            // Both flags can be true only for a single mail, and they select the gacha result view
            // in its gacha or mail mode.
            var randomGift = allowMails.Count == 1 && allowMails[0].RewardInfo.rewardType ==
                                 (int) RewardType.kRandomGift;
            var rewardMI = allowMails.Count == 1 && (allowMails[0].RewardInfo.rewardType == (int)RewardType.kEquipment || allowMails[0].RewardInfo.rewardType == (int)RewardType.kMonsterCard);
            // On success the callback chooses a view only from the flags set before the
            // request.
            UserManager.Instance.PostBag.ReceivePost(ids, delegate(string error, RewardResultInfo result)
            {
                // On error the local list is left as it was, so the mails stay claimable.
                if (!string.IsNullOrEmpty(error))
                {
                    UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_getmailfailed"));
                    return;
                }
                if (randomGift)
                {
                    var dialog = UIManager.Instance.GetUI(UIType.kGachaResultView) as UIShopMonsterCardGachaResult;
                    dialog.SetResult(result, UIShopMonsterCardGachaResult.ResultType.kGacha);
                    UIManager.Instance.Open(UIType.kGachaResultView);
                }
                else if (rewardMI)
                {
                    var dialog = UIManager.Instance.GetUI(UIType.kGachaResultView) as UIShopMonsterCardGachaResult;
                    dialog.SetResult(result, UIShopMonsterCardGachaResult.ResultType.kMail);
                    UIManager.Instance.Open(UIType.kGachaResultView);
                }
                else
                {
                    // The callback uses the same allowMails list, so exactly the mails sent in the
                    // request are removed from view.
                    displayResultView(allowMails);
                }
            });

        }
        else if (!isAll && totalOverPoint)
        {
            // The over-cap message is shown only for a single claim; a claim-all that ends up with
            // nothing shows the generic failure.
            UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_getmailoverpoint"));
        }
        else
        {
            UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_getmailfailed"));
        }
    }

    /// <summary>
    /// Adds only ids not already stored, so repeated refreshes do not create duplicates, then saves
    /// the whole set at once.
    /// </summary>
    private void recordIds(List<ClientMail> mailData)
    {
        for (int i = 0; i < mailData.Count; i++)
        {
            if (!m_currentMailIds.Contains(mailData[i].Id))
            {
                m_currentMailIds.Add(mailData[i].Id);
            }
        }

        save();
    }

    private void save()
    {
        // The key is built from the nickname, so each account on the device keeps its own seen
        // set, stored as a base64 string of the serialized list.
        PlayerPrefs.SetString(string.Format("{0}_mailids", UserManager.Instance.Nickname), Utility.BytesToBase64String(BinaryUtil<List<ulong>>.Serialize(m_currentMailIds)));
    }

    private void load()
    {
        if (PlayerPrefs.HasKey(string.Format("{0}_mailids", UserManager.Instance.Nickname)))
        {
            // With no saved key, the set starts empty and every mail in the first list counts as
            // new.
            m_currentMailIds = BinaryUtil<List<ulong>>.Deserialize(Convert.FromBase64String(PlayerPrefs.GetString(string.Format("{0}_mailids", UserManager.Instance.Nickname))));
        }
        else
        {
            m_currentMailIds = new List<ulong>();
        }
    }
}
