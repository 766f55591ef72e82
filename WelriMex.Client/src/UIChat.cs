/*
 * Drives a chat panel that draws rows from the chat list shared through UIManager and adds rows as
 * FireBaseChatting reports new messages. Row objects are recycled: a cell parked under m_cellStore
 * is moved back into the scroll content first, a new one is instantiated only when none is parked,
 * and each instantiated cell is recorded in m_objectList. Initialize subscribes onChattingReceived
 * to OnChatReceived and Dispose removes it, so the two calls must be paired. A channel change
 * disconnects the current channel path, stores the new index, rewrites the channel path, registers
 * listening on it, then clears the list and parks the cells. Sending checks length, a cooldown and
 * recent repeats before building a ChatEntity for sendChat.
 */
using WelriMex.Logic;
using System.Collections;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
public class UIChat : UIBase
{
    [SerializeField]
    private Text m_textChanel = null;
    [SerializeField]
    private GameObject m_objectChatCellPrefab = null;
    [SerializeField]
    private List<GameObject> m_objectChatCellPrefabList = null;
    [SerializeField]
    private Transform m_cellStore = null;
    [SerializeField]
    private ScrollRect m_scrollRect = null;

    [SerializeField]
    private InputField m_inputField = null;
    /// <summary>
    /// Holds every cell this panel has instantiated, whether it sits in the scroll content or is
    /// parked in m_cellStore; once 30 exist, onChattingReceived walks it as a ring to overwrite the
    /// oldest row.
    /// </summary>
    private List<GameObject> m_objectList = new List<GameObject>();
    /// <summary>
    /// Slot of m_objectList that onChattingReceived reuses next; it wraps to 0 on reaching 30 and
    /// both channel-change paths reset it to 0.
    /// </summary>
    private int m_objectListIndex = 0;

    [SerializeField]
    private GameObject m_popupChangeChanel = null;
    [SerializeField]
    private InputField m_chanelInputField = null;
    /// <summary>
    /// Raw text copied from the channel input by endEventChanelChange; while it is still null,
    /// OnClickChangeChanel reports an empty channel number.
    /// </summary>
    private string m_stringChanel = null;

    /// <summary>
    /// Copied from the input field by endEditText; the length and repeat checks in OnClickChatEnter
    /// use this copy, while the empty check reads the field itself.
    /// </summary>
    private string m_chatMessage = null;
    /// <summary>
    /// Unix timestamp of the last sent message; its starting value of 0 lets the first send pass
    /// the cooldown check.
    /// </summary>
    long recentCHatTimeStamp = 0L;

    public override void Initialize()
    {
        // The label combines the localized channel word with the current channel index, for
        // example "<word> : 3".
        m_textChanel.text = string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_channel"), TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex);
        TMonoSingleton<UIManager>.Instance.FireBaseChatting.OnChatReceived += onChattingReceived;
        m_isInitialized = true;
    }

    public override void Dispose()
    {
        TMonoSingleton<UIManager>.Instance.FireBaseChatting.OnChatReceived -= onChattingReceived;
    }

    public override void Open()
    {
        checkInitialize();
        // A vertical normalized position of 0 is the bottom of the ScrollRect, where the newest
        // rows are.
        m_scrollRect.verticalNormalizedPosition = 0f;
    }

    public override void Display(int type = 0)
    {
        base.Display(type);
        // Rows are rebuilt from the shared ChatList on each Display, which covers messages that
        // onChattingReceived skipped while the panel was hidden.
        checkRecentChat();
    }

    public override void Close()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        gameObject.SetActive(false);
        SendClosedEvent();
    }
    
    public override UIType GetUIType()
    {
        return UIType.kChat;
    }

    public override bool OnBackPressed()
    {
        // While the channel popup is open, the back key closes only the popup and reports the
        // press as handled.
        if(m_popupChangeChanel.activeSelf == true)
        {
            OnClickChangeChanelExit();
            return true;
        }
        return base.OnBackPressed();
    }

    /// <summary>
    /// Pairs each ChatList entry with the content child at the same index, taking a parked or new
    /// cell when the content has fewer children. Example: with 5 entries and 3 children, entries 0
    /// to 2 reuse children 0 to 2, and entries 3 and 4 each take a cell from m_cellStore or
    /// instantiate one. Children past the end of the list are left as they are.
    /// </summary>
    private void checkRecentChat()
    {
        for (int i = 0; i < TMonoSingleton<UIManager>.Instance.ChatList.Count; ++i)
        {
            UIChatCell uiChatCell = null;
            // The content can only be empty on the first pass; once one cell is added, later
            // indices fall through to the branches below.
            if (m_scrollRect.content.childCount == 0)
            {
                if (m_cellStore.childCount != 0)
                {
                    uiChatCell = m_cellStore.GetChild(0).GetComponent<UIChatCell>();
                    // Reparenting appends the parked cell as the content's last child, so its
                    // sibling index matches i.
                    uiChatCell.gameObject.transform.parent = m_scrollRect.content;
                }
                else
                {
                    uiChatCell = InstantiationHelper.Instantiate<UIChatCell>(m_objectChatCellPrefab, m_scrollRect.content, false);
                    m_objectList.Add(uiChatCell.gameObject);
                }
            }
            else if(i < m_scrollRect.content.childCount)
            {
                uiChatCell = m_scrollRect.content.GetChild(i).GetComponent<UIChatCell>();
            }
            else
            {
                if (m_cellStore.childCount != 0)
                {
                    uiChatCell = m_cellStore.GetChild(0).GetComponent<UIChatCell>();
                    uiChatCell.gameObject.transform.parent = m_scrollRect.content;
                }
                else
                {
                    uiChatCell = InstantiationHelper.Instantiate<UIChatCell>(m_objectChatCellPrefab, m_scrollRect.content, false);
                    m_objectList.Add(uiChatCell.gameObject);
                }
            }
            // A user message is drawn in the Player layout when its uid matches the signed-in
            // user, and in the Friend layout otherwise.
            if (TMonoSingleton<UIManager>.Instance.ChatList[i].chatType == ChatType.kUserChat)
            {
                uiChatCell.SetCellType(TMonoSingleton<UIManager>.Instance.ChatList[i].uid == TMonoSingleton<UserManager>.Instance.UserProperty.uid ? UIChatCell.ChatCellType.Player : UIChatCell.ChatCellType.Friend, TMonoSingleton<UIManager>.Instance.ChatList[i]);
            }
            else if (TMonoSingleton<UIManager>.Instance.ChatList[i].chatType == ChatType.kMonsterCardGet)
            {
                uiChatCell.SetCellType(UIChatCell.ChatCellType.MonsterCardGet, TMonoSingleton<UIManager>.Instance.ChatList[i]);
            }
            else if (TMonoSingleton<UIManager>.Instance.ChatList[i].chatType == ChatType.kEquipmentGet)
            {
                uiChatCell.SetCellType(UIChatCell.ChatCellType.EquipmentGet, TMonoSingleton<UIManager>.Instance.ChatList[i]);
            }
            // StartCoroutine cannot run on an inactive GameObject, so the scroll to the bottom is
            // only started while the panel is active.
            if (this.gameObject.activeSelf)
            {
                StartCoroutine(ScrollView());
            }
        }
    }

    /// <summary>
    /// Skips messages while the panel is hidden, and all notices. A cell comes from m_cellStore if
    /// one is parked; otherwise a new one is made while the content holds fewer than 30 children;
    /// otherwise the m_objectList entry at m_objectListIndex is reused. Example: with 30 cells and
    /// the index at 29, cell 29 is moved to the bottom and overwritten, and the index wraps to 0.
    /// </summary>
    private void onChattingReceived(WelriMex.Logic.ChatEntity entity)
    {
        if (!gameObject.activeSelf)
            return;

        if (entity.chatType == ChatType.kNotice)
            return;
        UIChatCell uiChatCell = null;
        if (m_cellStore.childCount != 0)
        {
            uiChatCell = m_cellStore.GetChild(0).GetComponent<UIChatCell>();
            uiChatCell.gameObject.transform.parent = m_scrollRect.content;
        }
        else if(m_cellStore.childCount == 0 && m_scrollRect.content.childCount < 30)
        {
            uiChatCell = InstantiationHelper.Instantiate<UIChatCell>(m_objectChatCellPrefab, m_scrollRect.content, false);
            m_objectList.Add(uiChatCell.gameObject);
        }
        else
        {
            // Moving the reused row to the last sibling puts it at the bottom of the list, where
            // the newest message belongs.
            m_objectList[m_objectListIndex].transform.SetAsLastSibling();
            uiChatCell = m_objectList[m_objectListIndex++].GetComponent<UIChatCell>();
            if(m_objectListIndex >= 30)
            {
                m_objectListIndex = 0;
            }
        }
        if (entity.chatType == ChatType.kUserChat)
        {
            uiChatCell.SetCellType(entity.uid == TMonoSingleton<UserManager>.Instance.UserProperty.uid ? UIChatCell.ChatCellType.Player : UIChatCell.ChatCellType.Friend, entity);
        }
        else if (entity.chatType == ChatType.kMonsterCardGet)
        {
            uiChatCell.SetCellType(UIChatCell.ChatCellType.MonsterCardGet, entity);
        }
        else if (entity.chatType == ChatType.kEquipmentGet)
        {
            uiChatCell.SetCellType(UIChatCell.ChatCellType.EquipmentGet, entity);
        }

        if (this.gameObject.activeSelf)
        {
            StartCoroutine(ScrollView());
        }
    }

    /// <summary>
    /// Scrolls to the bottom 0.1 seconds after it starts, not in the frame in which rows were
    /// changed.
    /// </summary>
    IEnumerator ScrollView()
    {
        yield return new WaitForSeconds(0.1f);
        m_scrollRect.verticalNormalizedPosition = 0f;
    }

    public void OnClickChanelChangeButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        m_popupChangeChanel.SetActive(true);
        // Requests a number pad from the touch keyboard, since the popup only accepts channel
        // numbers.
        m_chanelInputField.keyboardType = TouchScreenKeyboardType.NumberPad;
    }

    public void endEventChanelChange()
    {
        // Only stores the text; OnClickChangeChanel parses and range-checks it.
        m_stringChanel = m_chanelInputField.text;
    }

    /// <summary>
    /// Draws from RandomUtility.GenerateRange(1, 11) until the result differs from the current
    /// index. The loop starts on the current index, so it draws at least once, and it updates the
    /// label on each draw.
    /// </summary>
    public void OnClickChangeRandomChanel()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        
        UIIndicator.Display(true);
        int randomChannel = TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex;
        while (randomChannel == TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex)
        {
            randomChannel = RandomUtility.GenerateRange(1, 11);
            m_textChanel.text = string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_channel"), randomChannel);
        }
        UIIndicator.Display(false);
        // The disconnect must come before changeChanel, because at this point the hierarchy still
        // names the old channel and changeChanel overwrites it.
        TMonoSingleton<UIManager>.Instance.FireBaseChatting.disconnect(TMonoSingleton<UIManager>.Instance.ChatChanelHierarchy);
        TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex = randomChannel;
        // The callback ignores the registerListening result. It empties the shared list, resets
        // the ring index and parks every cell under m_cellStore, where later Display and receive
        // calls take them back.
        changeChanel((bool done)=>{
            TMonoSingleton<UIManager>.Instance.ChatList.Clear();
            m_objectListIndex = 0;
            foreach (GameObject obj in m_objectList)
            {
                obj.transform.parent = m_cellStore.transform;
            }
            m_chanelInputField.text = string.Empty;
            OnClickChangeChanelExit();
        });
    }

    /// <summary>
    /// Accepts only whole numbers from 1 to 10. Choosing the current channel returns silently,
    /// while other invalid input shows a localized message and leaves the popup open.
    /// </summary>
    public void OnClickChangeChanel()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        int channelIndex = 0;
        if (m_stringChanel != null)
        {
            if (int.TryParse(m_stringChanel, out channelIndex))
            {
                if (channelIndex > 0 && channelIndex < 11)
                {
                    if (channelIndex == TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex)
                        return;

                    TMonoSingleton<UIManager>.Instance.FireBaseChatting.disconnect(TMonoSingleton<UIManager>.Instance.ChatChanelHierarchy);
                    TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex = channelIndex;
                    changeChanel((bool done) =>
                    {
                        TMonoSingleton<UIManager>.Instance.ChatList.Clear();
                        m_objectListIndex = 0;
                        foreach (GameObject obj in m_objectList)
                        {
                            obj.transform.parent = m_cellStore.transform;
                        }
                        // The label is refreshed only after the switch here, whereas the random
                        // path wrote it during its draws.
                        m_textChanel.text = string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_channel"), TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex);
                        m_chanelInputField.text = string.Empty;
                        OnClickChangeChanelExit();
                    });
                }
                else
                {
                    TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notcorrectchanelnumber"));
                }
            }
            else
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notcorrectchanelnumber"));
            }
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_channel_number_empty"));
        }
    }

    /// <summary>
    /// Writes "chanel" plus the current index into element 1 of the shared channel path (index 7
    /// gives "chanel7"), then passes the result of registerListening straight to done, so the
    /// callback runs before this method returns.
    /// </summary>
    private void changeChanel(System.Action<bool> done)
    {
        TMonoSingleton<UIManager>.Instance.ChatChanelHierarchy[1] = string.Format("chanel{0}", TMonoSingleton<UIManager>.Instance.CurrentChatChanelIndex);
        done(TMonoSingleton<UIManager>.Instance.FireBaseChatting.registerListening(TMonoSingleton<UIManager>.Instance.ChatChanelHierarchy));
    }

    public void OnClickChangeChanelExit()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        m_popupChangeChanel.SetActive(false);
    }

    public void endEditText()
    {
        m_chatMessage = m_inputField.text;
    }

    public void OnClickChatEnter()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // An empty field refocuses the input instead of sending anything.
        if (string.IsNullOrEmpty(m_inputField.text))
        {
            m_inputField.ActivateInputField();
            return;
        }
        if (m_chatMessage.Length > TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.chat_message_limit_length)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_chattoolong"));
            return;
        }

        // Rejects the send while the seconds since the last send are below
        // chat_message_limit_time. Example: with a limit of 3, a last send at 100 and now at 102,
        // the difference of 2 is below 3, so the send is refused.
        if (WelriMex.Data.TimeUtility.GetUnixTimestamp(System.DateTime.UtcNow) - recentCHatTimeStamp
            < TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.chat_message_limit_time)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_chat_limit_time"),
                TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.chat_message_limit_time));
            return;
        }

        // Blocks a message whose text equals that of any recorded cell younger than
        // chat_message_repeat_time seconds. This search covers parked cells as well as visible
        // ones.
        GameObject gameObject = m_objectList.Find(obj => obj.GetComponent<UIChatCell>().chatEntity.message
        == m_chatMessage
        && WelriMex.Data.TimeUtility.GetUnixTimestamp(System.DateTime.UtcNow) - obj.GetComponent<UIChatCell>().chatEntity.timeStamp
        < TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.chat_message_repeat_time);
        if (gameObject != null)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_chat_limit_time"),
                TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.chat_message_repeat_time));
            return;
        }

        // The field is cleared only after every check has passed, so rejected text stays in the
        // field for editing.
        m_inputField.text = string.Empty;

        WelriMex.Logic.ChatEntity entity = new WelriMex.Logic.ChatEntity();
        entity.chatType = ChatType.kUserChat;
        entity.uid = TMonoSingleton<UserManager>.Instance.UserProperty.uid;
        // Sends the data id of the user's profile monster card, which UIChatCell uses to draw the
        // sender's portrait in the Friend layout.
        entity.dataId = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardDataId(TMonoSingleton<UserManager>.Instance.ProfileMonsterCardId);
        entity.nickName = TMonoSingleton<UserManager>.Instance.UserProperty.name;
        // The text is passed through the bad-word filter before it is sent.
        entity.message = CommonDCUILogic.BadWordFilter.FilterProhibitableWords(m_chatMessage);
        entity.timeStamp = WelriMex.Data.TimeUtility.GetUnixTimestamp(System.DateTime.UtcNow);
        
        // The cooldown counts from this send, so a rejected attempt does not restart it.
        recentCHatTimeStamp = entity.timeStamp;
        TMonoSingleton<UIManager>.Instance.FireBaseChatting.sendChat(TMonoSingleton<UIManager>.Instance.ChatChanelHierarchy, entity);
        m_chatMessage = string.Empty;
    }
}
