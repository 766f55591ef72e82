/*
 * Shows another player's profile popup. Name, profile card, current character, spinboard and deck
 * come straight from the passed PlayerInfo. Guild, infinite dungeon rank and PvP rank first show a
 * loading text, then a value from the SocialManager or RankingManager caches or from a request
 * callback. DrawPopup is the entry point: it stores the player and deck type so each button
 * handler can redraw the same profile once its request returns. RefreshButtonUIs picks the friend
 * or guild action buttons from the popup type and the viewer's relation to the player, and sizes
 * the frame to fit them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIUserProfilePopup : UIPopupBase
{
    /// <summary>
    /// Selects the action set RefreshButtonUIs offers: Nothing gives friend actions and Guild gives
    /// guild member actions. Count matches no case in that switch, so it shows no buttons.
    /// </summary>
    public enum PopupType
    {
        Nothing,
        Guild,
        
        Count
    }

    [SerializeField]
    Text m_textName;

    [SerializeField]
    Text m_textNameShadow;

    [SerializeField]
    UIMonsterCardSlot m_friendCard;

    [SerializeField]
    Image m_imageGuildEnblem;

    [SerializeField]
    Text m_textGuildName;

    [SerializeField]
    Text m_textGuildNameShadow;

    [SerializeField]
    Text m_textInfiniteDungeonRanking;

    [SerializeField]
    Text m_textInfiniteDungeonRankingShadow;

    [SerializeField]
    Text m_textPvPRanking;

    [SerializeField]
    Text m_textPvPRankingShadow;

    [SerializeField]
    Image m_imageCharacterBackground;

    /// <summary>
    /// Indexed by character data id minus one, so it needs one sprite for each character id
    /// counting from 1.
    /// </summary>
    [SerializeField]
    List<Sprite> m_spriteListCharacterBackground;

    [SerializeField]
    Image m_imageCharacterPortrait;

    [SerializeField]
    Text m_textCharacterName;

    [SerializeField]
    Text m_textCharacterNameShadow;

    [SerializeField]
    Image m_imageSpinboardIcon;

    [SerializeField]
    Text m_textSpinboardLevel;

    [SerializeField]
    Text m_textSpinboardLevelShadow;

    [SerializeField]
    Text m_textSpinboardName;

    [SerializeField]
    Text m_textSpinboardNameShadow;

    [SerializeField]
    Image m_imageBottomBackground;

    [SerializeField]
    Image m_imageFrame;

    /// <summary>
    /// Slot i takes entry i of the four-entry array built by GetCurrentDeckMonsterCards.
    /// </summary>
    [SerializeField]
    List<UIMonsterCardSlot> m_monsterCardDeck;

    /// <summary>
    /// Kept from the last DrawPopup so the button handlers know whose profile they act on and can
    /// redraw it with the same deck type.
    /// </summary>
    PlayerInfo m_playerInfo;

    MonsterCardDeckType m_deckType;

    [SerializeField]
    GameObject m_objectRequestFriendButton;

    [SerializeField]
    GameObject m_objectAcceptFriendButton;

    [SerializeField]
    GameObject m_objectRejectFriendButton;

    [SerializeField]
    GameObject m_objectRemoveFriendButton;

    [SerializeField]
    GameObject m_objectAcceptGuildMemberButton;

    [SerializeField]
    GameObject m_objectRejectGuildMemberButton;

    [SerializeField]
    GameObject m_objectKickGuildMemberButton;

    [SerializeField]
    GameObject m_objectLeaveGuildMemberButton;

    /// <summary>
    /// Makes room for the bottom action row. With buttons shown, the frame sits at y -31 with
    /// height 920 and the backing image is on; without them, it sits at y 13 with height 831 and
    /// the image is off. The frame's x and width keep their current values.
    /// </summary>
    void setBottomBackground(bool enable)
    {
        m_imageFrame.rectTransform.anchoredPosition = new Vector2(m_imageFrame.rectTransform.anchoredPosition.x,
                                                                  enable ? -31f : 13f);
        m_imageFrame.rectTransform.sizeDelta = new Vector2(m_imageFrame.rectTransform.sizeDelta.x, enable ? 920f : 831f);
        m_imageBottomBackground.enabled = enable;
    }

    /// <summary>
    /// Can be called again on a popup that is already open, as the button callbacks do; each call
    /// resets the buttons and restarts the three lookups.
    /// </summary>
    public void DrawPopup(PlayerInfo playerInfo, PopupType popupType, MonsterCardDeckType type)
    {
        m_playerInfo = playerInfo;
        m_deckType = type;

        {
            RefreshButtonUIs(playerInfo, popupType);
        }

        // Each coroutine sets its loading text at once, and then either a cached value or a server
        // reply replaces it.
        StartCoroutine(requestGuildInfoAndSetUI(playerInfo.uid));
        StartCoroutine(requestInfiniteDungeonRanking(playerInfo.uid));
        StartCoroutine(requestPvPRanking(playerInfo.uid));

        // The profile card is the player's card whose id equals profileMonsterCardId. It goes
        // through the same converter, with 0, that the deck cards use.
        MonsterCardInfo repMonsterCardInfo =
            playerInfo.monsterCardInfos.Find(cardInfo => cardInfo.cardId == playerInfo.profileMonsterCardId);
        //User Info
        setUserFriendCard(UserManager.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(
            0, repMonsterCardInfo));

        setUserName(string.Format("<color=#FFCC02FF>Lv.{0}</color> {1}", playerInfo.level, playerInfo.nickname));

        // The character's dataId, not its characterId, picks the art and name; a dataId of 0
        // clears the character area.
        CharacterInfo currentCharacterInfo =
            playerInfo.characterInfos.Find(info => info.characterId == playerInfo.currentCharacterId);
        //Current Character Info
        setCharacter((int) currentCharacterInfo.dataId);

        // A null result means no spinboard matched, and setSpinboard then clears the spinboard
        // area.
        SpinboardInfo currentSpinboardInfo =
            playerInfo.spinboardInfos.Find(boardInfo => boardInfo.spinboardId == playerInfo.currentSpinboardId);
        //Current Spinboard info
        setSpinboard(currentSpinboardInfo);

        //Current Monster Cards info
        setCurrentMonsterCardDeck(GetCurrentDeckMonsterCards(playerInfo, (int) type));
    }

    /// <summary>
    /// First searches the cached guild member list for the player. If the player is a known member
    /// and the guild is cached, it shows at once. If the player is not in the list, that player's
    /// guild data is requested and the list is searched again in the callback; if the player is
    /// still absent, no guild is shown.
    /// </summary>
    IEnumerator requestGuildInfoAndSetUI(ulong uid)
    {
        setWaitForGuildDataUI();

        GuildMemberInfo otherGuildMemberInfo =
            SocialManager.Instance.TotalGuildMemberList.Find(memberInfo => memberInfo.uid == uid);
        if (null != otherGuildMemberInfo)
        {
            GuildInfo otherGuildInfo;
            // When the member is known but the guild info is missing, only the guild data is
            // requested; the callback then shows no guild if the entry is still missing.
            if (!SocialManager.Instance.GuildInfoDict.TryGetValue(otherGuildMemberInfo.guildId, out otherGuildInfo))
            {
                SocialManager.Instance.RequestGuildData(
                    new List<ulong> { otherGuildMemberInfo.guildId },
                    error =>
                    {
                        // gameObject goes through Unity's null comparison, which is true once the
                        // popup is destroyed, so a late reply leaves destroyed UI alone.
                        if (null != gameObject)
                        {
                            GuildInfo fetchedGuildInfo;
                            if (SocialManager.Instance.GuildInfoDict.TryGetValue(otherGuildMemberInfo.guildId,
                                                                                 out fetchedGuildInfo))
                            {
                                setGuildInformation(fetchedGuildInfo);
                            }
                            else
                            {
                                setNoGuildInformation();
                            }
                        }
                    });
            }
            else
            {
                setGuildInformation(otherGuildInfo);
            }
        }
        else
        {
            SocialManager.Instance.RequestUserGuildData(new List<ulong> { uid },
                                                        error =>
                                                        {
                                                            if (null != gameObject)
                                                            {
                                                                otherGuildMemberInfo =
                                                                    SocialManager.Instance.TotalGuildMemberList.Find(
                                                                        memberInfo => memberInfo.uid == uid);
                                                                if (null == otherGuildMemberInfo)
                                                                {
                                                                    setNoGuildInformation();
                                                                }
                                                                else
                                                                {
                                                                    setGuildInformation(
                                                                        SocialManager.Instance.GuildInfoDict[
                                                                            otherGuildMemberInfo.guildId]);
                                                                }
                                                            }
                                                        });
        }

        // Every lookup and request runs before this single yield, so the coroutine does its work
        // on the frame it starts; results arrive later through the callbacks.
        yield return null;
    }

    void setWaitForGuildDataUI()
    {
        setGuildEmblem(null);
        setGuildName(LogicDataManager.Instance.StringBagStorage.GetString("static_loading"));
    }

    void setNoGuildInformation()
    {
        setGuildEmblem(null);
        setGuildName(LogicDataManager.Instance.StringBagStorage.GetString("static_nothing"));
    }

    /// <summary>
    /// A value of 0 from FindPlayerInfiniteDungeonRanking counts as not cached and starts a request
    /// for this one player.
    /// </summary>
    IEnumerator requestInfiniteDungeonRanking(ulong uid)
    {
        setWaitForRankingUI();

        long ranking = RankingManager.Instance.FindPlayerInfiniteDungeonRanking(uid);
        if (ranking != 0)
        {
            setRanking(ranking.ToString());
        }
        else
        {
            RankingManager.Instance.RequestPlayerInfiniteRanking(new List<ulong> {uid},
                                                                 error =>
                                                                 {
                                                                     if (null != gameObject)
                                                                     {
                                                                         // A reply error of "Empty data." means the player
                                                                         // has no rank. Any other reply reads the cache
                                                                         // again, and a rank that is still 0 also shows the
                                                                         // nothing string.
                                                                         if (error == "Empty data.")
                                                                         {
                                                                             setNoRankingInformation();
                                                                         }
                                                                         else
                                                                         {
                                                                             long ranking2 =
                                                                                 RankingManager.Instance.
                                                                                     FindPlayerInfiniteDungeonRanking(
                                                                                         uid);
                                                                             if (ranking2 != 0)
                                                                             {
                                                                                 setRanking(ranking2.ToString());
                                                                             }
                                                                             else
                                                                             {
                                                                                 setNoRankingInformation();
                                                                             }
                                                                         }
                                                                     }
                                                                 });
        }

        yield return null;
    }

    /// <summary>
    /// Follows the same flow as the infinite dungeon lookup, but writes the PvP texts through
    /// setPvPRanking without any wait or nothing helpers.
    /// </summary>
    IEnumerator requestPvPRanking(ulong uid)
    {
        setPvPRanking(LogicDataManager.Instance.StringBagStorage.GetString("static_loading"));

        long ranking = RankingManager.Instance.FindPlayerPvPRanking(uid);
        if (ranking != 0)
        {
            setPvPRanking(ranking.ToString());
        }
        else
        {
            RankingManager.Instance.RequestPvPRanking(new List<ulong> {uid},
                                                      error =>
                                                      {
                                                          if (null != gameObject)
                                                          {
                                                              // As with the infinite dungeon rank, "Empty data."
                                                              // and a rank still 0 after the reply both show the
                                                              // nothing string.
                                                              if (error == "Empty data.")
                                                              {
                                                                  setPvPRanking(
                                                                      LogicDataManager.Instance.StringBagStorage.
                                                                          GetString("static_nothing"));
                                                              }
                                                              else
                                                              {
                                                                  long ranking2 = RankingManager.Instance.
                                                                       FindPlayerPvPRanking(
                                                                                            uid);
                                                                  if (ranking2 != 0)
                                                                  {
                                                                      setPvPRanking(ranking2.ToString());
                                                                  }
                                                                  else
                                                                  {
                                                                      setPvPRanking(
                                                                          LogicDataManager.Instance.StringBagStorage.
                                                                              GetString(
                                                                                  "static_nothing"));
                                                                  }
                                                              }
                                                          }
                                                      });
        }

        yield return null;
    }

    void setWaitForRankingUI()
    {
        setRanking(LogicDataManager.Instance.StringBagStorage.GetString("static_loading"));
    }

    void setNoRankingInformation()
    {
        setRanking(LogicDataManager.Instance.StringBagStorage.GetString("static_nothing"));
    }

    /// <summary>
    /// Each label has a shadow text that must get the same string, or the two would show different
    /// text.
    /// </summary>
    void setRanking(string ranking)
    {
        m_textInfiniteDungeonRanking.text = ranking;
        m_textInfiniteDungeonRankingShadow.text = ranking;
    }

    void setPvPRanking(string ranking)
    {
        m_textPvPRanking.text = ranking;
        m_textPvPRankingShadow.text = ranking;
    }

    /// <summary>
    /// The emblem sprite comes from the resource of the emblem data keyed by guildInfo.emblem. The
    /// label is the localized guild word, then " : ", then the guild name.
    /// </summary>
    void setGuildInformation(GuildInfo guildInfo)
    {
        setGuildEmblem(CommonDCUILogic.GetGuildEmblemIcon(LogicDataManager.Instance.GuildEmblemDataStorage.
                                                                   GuildEmblemDataDict[(int) guildInfo.emblem].
                                                                   resource));
        setGuildName(string.Concat(LogicDataManager.Instance.StringBagStorage.GetString("static_guild"), " : ", guildInfo.name));
    }

    void setUserName(string name)
    {
        m_textName.text = name;
        m_textNameShadow.text = name;
    }

    /// <summary>
    /// A null sprite turns the emblem object off; the loading and no-guild states use this.
    /// </summary>
    void setGuildEmblem(Sprite emblem)
    {
        m_imageGuildEnblem.gameObject.SetActive(null != emblem);
        m_imageGuildEnblem.EnableSprite(emblem);
    }

    /// <summary>
    /// Uses the same select-event call, with 0 and null, as the deck slots in
    /// setCurrentMonsterCardDeck.
    /// </summary>
    void setUserFriendCard(ClientMonsterCard clientMonsterCard)
    {
        m_friendCard.SetMonsterCard(clientMonsterCard);
        m_friendCard.SetSelectSlotEvent(0, null);
    }

    void setGuildName(string name)
    {
        m_textGuildName.text = name;
        m_textGuildNameShadow.text = name;
    }

    /// <summary>
    /// Example: characterDataId 3 uses background sprite index 2, loads
    /// "Sprites/Characters/char_03" (the id padded to two digits) and takes the name key from
    /// CharacterDataDict[3]. An id of 0 clears both images and both name texts.
    /// </summary>
    void setCharacter(int characterDataId)
    {
        if (0 != characterDataId)
        {
            m_imageCharacterBackground.EnableSprite(m_spriteListCharacterBackground[characterDataId - 1]);
            m_imageCharacterPortrait.EnableSprite(
                ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Characters/char_{0:00}",
                                                                    characterDataId)), true);

            CharacterData characterData =
                LogicDataManager.Instance.CharacterDataStorage.CharacterDataDict[characterDataId];
            string characterName = LogicDataManager.Instance.StringBagStorage.GetString(characterData.name);
            m_textCharacterName.text = characterName;
            m_textCharacterNameShadow.text = characterName;
        }
        else
        {
            m_imageCharacterBackground.DisableSprite();
            m_imageCharacterPortrait.DisableSprite();
            m_textCharacterName.text = string.Empty;
            m_textCharacterNameShadow.text = string.Empty;
        }
    }

    /// <summary>
    /// Reads level-specific data: SpinboardDataDict by dataId, then that entry's level dictionary
    /// by level, which gives the icon file name and the name key. Level 5 shows "Lv.5" in both
    /// level texts.
    /// </summary>
    void setSpinboard(SpinboardInfo spinboardInfo)
    {
        if (null != spinboardInfo)
        {
            SpinboardData spinboardData =
                LogicDataManager.Instance.SpinboardDataStorage.SpinboardDataDict[(int) spinboardInfo.dataId];
            SpinboardLevelData spinboardLevelData =
                spinboardData.spinboardLevelDataDict[(int) spinboardInfo.level];

            m_imageSpinboardIcon.EnableSprite(
                ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}",
                                                                    spinboardLevelData.icon)));

            string level = string.Format("Lv.{0}", spinboardInfo.level);
            m_textSpinboardLevel.text = level;
            m_textSpinboardLevelShadow.text = level;

            string name = LogicDataManager.Instance.StringBagStorage.GetString(spinboardLevelData.name);
            m_textSpinboardName.text = name;
            m_textSpinboardNameShadow.text = name;
        }
        else
        {
            m_imageSpinboardIcon.DisableSprite();
            m_textSpinboardLevel.text = string.Empty;
            m_textSpinboardLevelShadow.text = string.Empty;
            m_textSpinboardName.text = string.Empty;
            m_textSpinboardNameShadow.text = string.Empty;
        }
    }

    /// <summary>
    /// Collects the deck entries whose deckId equals deckId, in list order, and converts the card
    /// each one references; the slot index follows the order of matches. Slots past the last match
    /// stay null. For example, three matching entries leave index 3 null.
    /// </summary>
    ClientMonsterCard[] GetCurrentDeckMonsterCards(PlayerInfo playerInfo, int deckId)
    {
        ClientMonsterCard[] monsterCards = new ClientMonsterCard[4];

        List<MonsterCardDeckInfo> currentDecks = playerInfo.monsterCardDeckInfos.FindAll(
                                                                                         deckInfo =>
                                                                                         (long) deckInfo.deckId ==
                                                                                         deckId);

        for (int index = 0; index < currentDecks.Count; ++index)
        {
            MonsterCardInfo monsterCardInfo =
                playerInfo.monsterCardInfos.Find(cardInfo => cardInfo.cardId == currentDecks[index].cardId);
            // A card id of 0 leaves this slot empty.
            if (0 != monsterCardInfo.cardId)
            {
                monsterCards[index] =
                    UserManager.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0,
                                                                                                      monsterCardInfo);
            }
            else
            {
                monsterCards[index] = null;
            }
        }
        return monsterCards;
    }

    /// <summary>
    /// Every slot is turned on, even when it gets null. Slot i reads entry i, so the slot list must
    /// be no longer than the four-entry array.
    /// </summary>
    void setCurrentMonsterCardDeck(ClientMonsterCard[] monsterCards)
    {
        for (int index = 0; index < m_monsterCardDeck.Count; ++index)
        {
            m_monsterCardDeck[index].SetMonsterCard(monsterCards[index]);
            m_monsterCardDeck[index].SetSelectSlotEvent(0, null);
            m_monsterCardDeck[index].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reports button 0 to the popup base, the same code UIWeeklyRewardPopup sends for its cancel
    /// button.
    /// </summary>
    public void CancelButtonClicked()
    {
        buttonClickEvent(0, true);
    }

    /// <summary>
    /// Starts with all buttons off and turns on only those that apply. A popup type with no case
    /// leaves all of them off and shrinks the frame.
    /// </summary>
    void RefreshButtonUIs(PlayerInfo playerInfo, PopupType popupTpye)
    {
        disableAllBottomButtons();

        SocialManager socialManager = SocialManager.Instance;
        UserManager userManager = UserManager.Instance;

        switch (popupTpye)
        {
            case PopupType.Nothing:
                {
                    // A player viewing their own profile gets no buttons with the Nothing type.
                    if (playerInfo.uid != userManager.UserProperty.uid)
                    {
                        FriendInfo friendInfo = userManager.FriendBag.FindFriendInfo(playerInfo.uid);
                        if (null != friendInfo)
                        {
                            // A pending request from the other player shows accept and reject, an
                            // accepted friend shows remove, and a rejected or deleted one shows
                            // request again. Any state with no case shows nothing.
                            switch ((FriendState) friendInfo.state)
                            {
                                case FriendState.kWaitAccept:
                                    {
                                        m_objectAcceptFriendButton.SetActive(true);
                                        m_objectRejectFriendButton.SetActive(true);
                                    }
                                    break;
                                case FriendState.kAccepted:
                                    {
                                        m_objectRemoveFriendButton.SetActive(true);
                                    }
                                    break;
                                case FriendState.kRejected:
                                case FriendState.kDeleted:
                                    {
                                        m_objectRequestFriendButton.SetActive(true);
                                    }
                                    break;
                                case FriendState.kRequested:
                                    {
                                        //내가 요청한 상태니 행동이 없음
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // With no friend record at all, a request can be sent.
                            m_objectRequestFriendButton.SetActive(true);
                        }
                    }
                }
                break;
            case PopupType.Guild:
                {
                    bool amIguildAdmin = socialManager.MyGuildInfo.admin == userManager.UserProperty.uid;

                    if (playerInfo.uid == userManager.UserProperty.uid)
                    {
                        // Viewing oneself in a guild popup: a member may leave, but the admin gets
                        // no leave button.
                        m_objectLeaveGuildMemberButton.SetActive(!amIguildAdmin);
                    }
                    else
                    {
                        // Only the admin and members with memberType 2 get buttons for other
                        // players; anyone else sees none.
                        bool amIguildOperator = socialManager.MyGuildMemberInfo.memberType == 2;

                        if (amIguildAdmin || amIguildOperator)
                        {
                            //기존 멤버
                            GuildMemberInfo guildMemberInfo = socialManager.MyGuildMemberList.Find(
                                                                                                   memberInfo =>
                                                                                                   memberInfo.uid ==
                                                                                                   playerInfo.uid);
                            // For a current member, only the admin sees kick, so a memberType 2
                            // viewer sees no button here.
                            if (null != guildMemberInfo)
                            {
                                m_objectKickGuildMemberButton.SetActive(amIguildAdmin);
                            }
                            else
                            {
                                // For a non-member who has applied to the viewer's guild, accept
                                // and reject both show; anyone else gets nothing.
                                GuildJoinInfo joinInfo =
                                    socialManager.GuildJoinInfoListToMyGuild.Find(
                                                                                  info => info.uid == playerInfo.uid);
                                if (null != joinInfo)
                                {
                                    m_objectAcceptGuildMemberButton.SetActive(true);
                                    m_objectRejectGuildMemberButton.SetActive(true);
                                }
                            }
                        }
                    }
                }
                break;
        }

        // The frame layout follows whether any of the eight buttons ended up active.
        setBottomBackground(m_objectRequestFriendButton.activeSelf || m_objectAcceptFriendButton.activeSelf ||
                            m_objectRejectFriendButton.activeSelf || m_objectRemoveFriendButton.activeSelf ||
                            m_objectAcceptGuildMemberButton.activeSelf || m_objectRejectGuildMemberButton.activeSelf ||
                            m_objectKickGuildMemberButton.activeSelf || m_objectLeaveGuildMemberButton.activeSelf);
    }

    void disableAllBottomButtons()
    {
        m_objectRequestFriendButton.SetActive(false);
        m_objectAcceptFriendButton.SetActive(false);
        m_objectRejectFriendButton.SetActive(false);
        m_objectRemoveFriendButton.SetActive(false);
        m_objectAcceptGuildMemberButton.SetActive(false);
        m_objectRejectGuildMemberButton.SetActive(false);
        m_objectKickGuildMemberButton.SetActive(false);
        m_objectLeaveGuildMemberButton.SetActive(false);
    }

    /// <summary>
    /// While FriendBag's check refuses a new request, the handler shows the remaining wait in whole
    /// hours and sends nothing.
    /// </summary>
    public void OnClickRequestFriendButton()
    {
        if (!UserManager.Instance.FriendBag.AllowRequestFriend(m_playerInfo.uid))
        {
            // Shifts UtcNow by the configured hour offset before subtracting it from the time the
            // friend becomes available.
            int offset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
            DateTime now = DateTime.UtcNow.AddHours(offset);
            DateTime availableDateTime = UserManager.Instance.FriendBag.GetFriendAvailableTime(m_playerInfo.uid);
            // Example: available at 15:30 and now 12:00 gives 3.5 hours, which casts to 3 and
            // shows as 4. Exactly 2 hours shows as 3, since 1 is always added.
            double hours = (availableDateTime - now).TotalHours;

            UIDescriptionText.Instance.AddMessage(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_friendnotavailable"), (int)hours + 1));
            return;
        }

            // The popup is redrawn whatever error holds, so the buttons follow the friend state
            // FriendBag has after the reply.
            SocialManager.Instance.RequestFriendRequest(m_playerInfo.uid, error =>
        {
            DrawPopup(m_playerInfo, PopupType.Nothing, m_deckType);
        });
    }

    public void OnClickAcceptFriendButton()
    {
        // The same request accepts with true here and rejects with false in the handler below, and
        // both redraw afterwards.
        SocialManager.Instance.RequestAcceptFriend(m_playerInfo.uid, true, error =>
        {
            DrawPopup(m_playerInfo, PopupType.Nothing, m_deckType);
        });
    }

    public void OnClickRejectFriendButton()
    {
        SocialManager.Instance.RequestAcceptFriend(m_playerInfo.uid, false, error =>
        {
            DrawPopup(m_playerInfo, PopupType.Nothing, m_deckType);
        });
    }

    public void OnClickRemoveFriendButton()
    {
        SocialManager.Instance.RequestDeleteFriend(m_playerInfo.uid, error =>
        {
            DrawPopup(m_playerInfo, PopupType.Nothing, m_deckType);
        });
    }

    public void OnClickAcceptGuildMemberButton()
    {
        // After the reply, the popup is redrawn as a guild popup. If the guild UI is the current
        // UI and its screen type is 2, its main view is displayed again with that screen type.
        SocialManager.Instance.RequestGuildAppect(m_playerInfo.uid, true, error =>
        {
            DrawPopup(m_playerInfo, PopupType.Guild, m_deckType);

            if(UIManager.Instance.GetCurrentUI().GetUIType() == UIType.kGuild)
            {
                const int join = 2;
                if(join == UIManager.Instance.GetCurrentUIScreenType())
                {
                    UIGuild ui = UIManager.Instance.GetUI(UIType.kGuild) as UIGuild;
                    ui.GetMainView().Display(true, true, join);
                }
            }
        });
    }

    public void OnClickRejectGuildMemberButton()
    {
        // Rejects through the same request as accept, with false, and then runs the same redraw
        // and guild view refresh.
        SocialManager.Instance.RequestGuildAppect(m_playerInfo.uid, false, error =>
        {
            DrawPopup(m_playerInfo, PopupType.Guild, m_deckType);

            if (UIManager.Instance.GetCurrentUI().GetUIType() == UIType.kGuild)
            {
                const int join = 2;
                if (join == UIManager.Instance.GetCurrentUIScreenType())
                {
                    UIGuild ui = UIManager.Instance.GetUI(UIType.kGuild) as UIGuild;
                    ui.GetMainView().Display(true, true, join);
                }
            }
        });
    }

    public void OnClickKickGuildMemberButton()
    {
        // Bans the player, then redraws and refreshes the guild view in the same way as the accept
        // handler.
        SocialManager.Instance.RequestGuildBan(m_playerInfo.uid, error =>
        {
            DrawPopup(m_playerInfo, PopupType.Guild, m_deckType);

            if (UIManager.Instance.GetCurrentUI().GetUIType() == UIType.kGuild)
            {
                const int join = 2;
                if (join == UIManager.Instance.GetCurrentUIScreenType())
                {
                    UIGuild ui = UIManager.Instance.GetUI(UIType.kGuild) as UIGuild;
                    ui.GetMainView().Display(true, true, join);
                }
            }
        });
    }

    public void OnClickLeaveGuildMemberButton()
    {
        // Leaving takes no player id. After the reply, the guild UI refreshes with 0 and the popup
        // closes through the cancel path; it is not redrawn.
        SocialManager.Instance.RequestLeaveGuild(error =>
        {
            UIGuild myGuild = UIManager.Instance.GetUI(UIType.kGuild) as UIGuild;
            myGuild.Refresh(0);

            CancelButtonClicked();
        });
    }
}
