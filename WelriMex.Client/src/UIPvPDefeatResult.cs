/*
 * Shows the PvP defeat result screen. Open optionally vibrates, clears effects and fills the point
 * texts, the creature attack bars and the two players' levels and names. It then hides the dungeon
 * background and the repeat UI. Left cards show the user's creatures and right cards the enemy's,
 * each scaled against the highest AttackFactorTotal on both sides. Both done handlers accept one
 * click, may first offer a friend request for the borrowed card's owner, then tear down the
 * dungeon and load the main scene. They differ only in when the competition view opens.
 */
using WelriMex;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPvPDefeatResult : UIBase
{
    /// <summary>
    /// Matched by index to the user's creature list, and the right cards to the enemy's; each list
    /// needs at least as many creatures as cards.
    /// </summary>
    [SerializeField]
    private List<UIPvPResultMonsterCard> m_leftMonsterCards;

    [SerializeField]
    private List<UIPvPResultMonsterCard> m_rightMonsterCards;

    [SerializeField]
    private List<GameObject> m_particles;

    /// <summary>
    /// Each text has a shadow twin that always gets the same string.
    /// </summary>
    [SerializeField]
    private Text m_textCharacterPoint;
    [SerializeField]
    private Text m_textCharacterPointShadow;

    [SerializeField]
    private Text m_textCharacterChangePoint;
    [SerializeField]
    private Text m_textCharacterChangePointShadow;

    [SerializeField]
    private Text m_textWinCharacterLevel;
    [SerializeField]
    private Text m_textWinCharacterLevelShadow;
    [SerializeField]
    private Text m_textWinCharacterName;
    [SerializeField]
    private Text m_textWinCharacterNameShadow;
    [SerializeField]
    private Text m_textLoseCharacterName;
    [SerializeField]
    private Text m_textLoseCharacterNameShadow;
    [SerializeField]
    private Text m_textLoseCharacterLevel;
    [SerializeField]
    private Text m_textLoseCharacterLevelShadow;

    /// <summary>
    /// Set by either done handler and reset in Open, so a second click is ignored while a request
    /// or scene change is pending.
    /// </summary>
    private bool m_onClicked = false;

    public override void Initialize()
    {
        m_isInitialized = true;
    }

	public override void Dispose()
    {
    }

	public override void Open()
    {
        // Vibration
        if (UISettingsPopup.ClearVibration)
        {
            // Handheld.Vibrate runs only when the ClearVibration setting is on.
            Handheld.Vibrate();
        }

        m_onClicked = false;

        TMonoSingleton<EffectManager>.Instance.Clear();

        this.checkInitialize();

        setPoint();
        setResultData();
        setLevelName();

        // Open passes true here, and both teardowns pass false before the dungeon is cleared.
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(true);

        this.gameObject.SetActive(true);

        UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        ui.DisplayRepeatUI(false);
        ui.DisplayRepeatButtons(false);
    }

	public override void Close()
	{}

	public override UIType GetUIType()
    {
        return UIType.kPvPDefeatResult;
    }
    private void setPoint()
    {
        // The "n0" format adds group separators and drops decimals, so 12345 shows as 12,345 under
        // an English culture; the earned point is wrapped in parentheses, for example (15).
        m_textCharacterPoint.text = string.Format("{0}", TMonoSingleton<UserManager>.Instance.PVPInfo.point.ToString("n0"));
        m_textCharacterPointShadow.text = string.Format("{0}", TMonoSingleton<UserManager>.Instance.PVPInfo.point.ToString("n0"));
        m_textCharacterChangePoint.text = string.Format("({0})", TMonoSingleton<DungeonManager>.Instance.GetPvPEarnedPoint());
        m_textCharacterChangePointShadow.text = string.Format("({0})", TMonoSingleton<DungeonManager>.Instance.GetPvPEarnedPoint());
    }

    private void setResultData()
    {
        var leftCreatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();
        var rightCreatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();

        // max starts at 0 and takes the highest AttackFactorTotal from both teams. Example: user
        // totals 30 and 60 and an enemy total of 120 give a max of 120 and bar ratios of 0.25, 0.5
        // and 1.
        float max = 0;
        foreach (Creature creature in leftCreatures)
        {
            max = max < creature.AttackFactorTotal ? creature.AttackFactorTotal : max;
        }
        foreach (Creature creature in rightCreatures)
        {
            max = max < creature.AttackFactorTotal ? creature.AttackFactorTotal : max;
        }
        // The loop runs over the card count, not the creature count, and every card it reaches is
        // activated.
        for(int i = 0; i < m_leftMonsterCards.Count; i++)
        {
            m_leftMonsterCards[i].SetMonsterCard(leftCreatures[i], leftCreatures[i].AttackFactorTotal, leftCreatures[i].AttackFactorTotal / max);
            m_leftMonsterCards[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < m_rightMonsterCards.Count; i++)
        {
            m_rightMonsterCards[i].SetMonsterCard(rightCreatures[i], rightCreatures[i].AttackFactorTotal, rightCreatures[i].AttackFactorTotal / max);
            m_rightMonsterCards[i].gameObject.SetActive(true);
        }
    }

    private void setLevelName()
    {
        // The "Win" fields get the user's level and name and the "Lose" fields get the enemy's.
        m_textWinCharacterLevel.text = string.Format("Lv.{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetPlayerInfo().level.ToString());
        m_textWinCharacterLevelShadow.text = string.Format("Lv.{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetPlayerInfo().level.ToString());
        m_textWinCharacterName.text = string.Format("{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetPlayerInfo().name.ToString());
        m_textWinCharacterNameShadow.text = string.Format("{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetPlayerInfo().name.ToString());

        m_textLoseCharacterLevel.text = string.Format("Lv.{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetPlayerInfo().level.ToString());
        m_textLoseCharacterLevelShadow.text = string.Format("Lv.{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetPlayerInfo().level.ToString());
        m_textLoseCharacterName.text = string.Format("{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetPlayerInfo().name.ToString());
        m_textLoseCharacterNameShadow.text = string.Format("{0}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetPlayerInfo().name.ToString());
    }

    /// <summary>
    /// Offers a friend request only after the owner's player data arrives; every path ends in
    /// onClickDoneButton.
    /// </summary>
    public void OnClickDoneButton()
    {
        if (m_onClicked)
        {
            return;
        }

        m_onClicked = true;

        UInt64 friendOwnerUid = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid;
        var friendMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
        // The popup needs a nonzero owner uid and a friend card, the owner must not already be a
        // friend, and the friend bag must allow both a new friend and a request to that uid.
        if (friendOwnerUid != 0
            && null != friendMonsterCard
            && TMonoSingleton<UserManager>.Instance.FriendBag.FindFriendInfo(friendOwnerUid) == null
            && TMonoSingleton<UserManager>.Instance.FriendBag.AllowAddNewFriend()
            && TMonoSingleton<UserManager>.Instance.FriendBag.AllowRequestFriend(friendOwnerUid))
        {
            List<UInt64> needRequestList = new List<UInt64>() { friendOwnerUid };
            // On an error the popup is skipped; otherwise the popup reads PlayerDict directly, so it
            // depends on the request having filled the kDeck1 entry for this uid.
            TMonoSingleton<SocialManager>.Instance.RequestPlayerData(needRequestList, (string error) =>
            {
                if (!string.IsNullOrEmpty(error))
                {
                    onClickDoneButton();
                    return;
                }
                var callback = new PopupViewDelegate();
                // Any button in the popup continues to the same teardown.
                callback.ButtonClicked = delegate (int buttonIndex)
                {
                    onClickDoneButton();
                };

                TMonoSingleton<UIManager>.Instance.PopupController.DisplayDungeonRequestFriendPopup(friendMonsterCard, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][friendOwnerUid], callback);
            }, MonsterCardDeckType.kDeck1);
        }
        else
        {
            onClickDoneButton();
        }
    }

    /// <summary>
    /// Tears down in this order: dungeon background off, dungeon cleared, renderers and effects
    /// cleared, then the main scene is loaded with the character-loading transition.
    /// </summary>
    private void onClickDoneButton()
    {
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
        TMonoSingleton<DungeonManager>.Instance.ClearDungeon();

        TMonoSingleton<RendererManager>.Instance.Clear();
        TMonoSingleton<EffectManager>.Instance.Clear();

        TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kMain, delegate
        {
            TutorialType tutorialType = TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial();
            TMonoSingleton<TutorialManager>.Instance.DoTutorial(tutorialType, true);
            // The competition view opens only when the main-scene tutorial check returns
            // kNotPlaying.
            if (tutorialType == TutorialType.kNotPlaying)
            {
                displayCompertitionView();
            }
        }, null, false, SceneTransitionAnimationType.kCharacterLoading);
    }

    /// <summary>
    /// The same friend-request flow as OnClickDoneButton, leading to onClickDoneDefeatButton
    /// instead.
    /// </summary>
    public void OnClickDoneDefeatButton()
    {
        if (m_onClicked)
        {
            return;
        }

        m_onClicked = true;

        UInt64 friendOwnerUid = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid;
        var friendMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
        if (friendOwnerUid != 0
            && null != friendMonsterCard
            && TMonoSingleton<UserManager>.Instance.FriendBag.FindFriendInfo(friendOwnerUid) == null
            && TMonoSingleton<UserManager>.Instance.FriendBag.AllowAddNewFriend()
            && TMonoSingleton<UserManager>.Instance.FriendBag.AllowRequestFriend(friendOwnerUid))
        {
            List<UInt64> needRequestList = new List<UInt64>() { friendOwnerUid };
            TMonoSingleton<SocialManager>.Instance.RequestPlayerData(needRequestList, (string error) =>
            {
                var callback = new PopupViewDelegate();
                callback.ButtonClicked = delegate (int buttonIndex)
                {
                    onClickDoneDefeatButton();
                };

                // On a request error it goes straight to the teardown without the popup.
                if (!string.IsNullOrEmpty(error))
                {
                    onClickDoneDefeatButton();
                    return;
                }

                TMonoSingleton<UIManager>.Instance.PopupController.DisplayDungeonRequestFriendPopup(friendMonsterCard, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][friendOwnerUid], callback);
            }, MonsterCardDeckType.kDeck1);
        }
        else
        {
            onClickDoneDefeatButton();
        }
    }

    /// <summary>
    /// The same teardown as onClickDoneButton, except the competition view opens whatever tutorial
    /// type was returned.
    /// </summary>
    private void onClickDoneDefeatButton()
    {
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
        TMonoSingleton<DungeonManager>.Instance.ClearDungeon();

        TMonoSingleton<RendererManager>.Instance.Clear();
        TMonoSingleton<EffectManager>.Instance.Clear();

        TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kMain, delegate
        {
            TutorialType tutorialType = TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial();
            TMonoSingleton<TutorialManager>.Instance.DoTutorial(tutorialType, true);
            displayCompertitionView();
        }, null, false, SceneTransitionAnimationType.kCharacterLoading);
    }

    private void displayCompertitionView()
    {
        // The PvP main view opens from the competition view's callback, so it comes after that
        // view.
        TMonoSingleton<UIManager>.Instance.OpenCompertitionView(delegate ()
        {
            TMonoSingleton<UIManager>.Instance.OpenPvPMainView();
        });
    }
}
