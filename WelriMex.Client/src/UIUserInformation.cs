/*
 * Drives the user-information window: a main profile panel plus character, VIP and spinboard
 * sub-panels, of which at most one is visible at a time according to the current ScreenType.
 * Display and every button handler funnel into ChangeScreen, which records the screen, reports it
 * to UIManager and toggles the four panels; showing the main or VIP panel first reloads its data
 * from the UserManager, LogicDataManager and SocialManager singletons. Character changes and
 * purchases are sent as requests, with UIIndicator shown until the callback refreshes the panels
 * or shows an alert. In direct screen types, back and close dismiss the whole window instead of
 * returning to the main panel.
 */
using DCClient.Data;
using WelriMex.Logic;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;

/// <summary>
/// The serialized panel references are assigned in the Unity inspector and are used without null
/// checks, so each must be wired for the window to work.
/// </summary>
public class UIUserInformation : UIBase
{
   /// <summary>
   /// Numeric order matters: IsDirectView treats every value above Direct (DirectCharacter,
   /// DirectSpinboard and Count) as direct mode, and Display casts its int argument straight to
   /// this enum, so Display(5) opens the character panel in direct mode.
   /// </summary>
   public enum ScreenType
   {
      Main = 0,
      Character,
      Vip,
      Spinboard,
      Direct,
      DirectCharacter,
      DirectSpinboard,
      Count
   }

   // 현재 보여지는 화면
   private ScreenType m_currentScreenType = ScreenType.Main;

   [SerializeField]
   private UIUserInformationDefaultView m_userInformationDefaultView = null;

   #region Spinboard LevelUp Button
      [SerializeField]
      private GameObject m_objectSpinboardLevelUpButton = null;
   #endregion

   #region Guild Button
      [SerializeField]
      private GameObject m_objectGuildButton = null;
   #endregion

   #region Vip
      [SerializeField]
      private UIUserInformationVipView m_vipView = null;
   #endregion

   #region Character
      [SerializeField]
      private GameObject m_characterSelectionUIObject = null;
      [SerializeField]
      private UICharacterSelection m_selection = null;
   #endregion

   #region Spinboard
      [SerializeField]
      private UIUserInformationSpinboardView m_spinboardView = null;
   #endregion
   /// <summary>
   /// Loads all panel data through Refresh once, and only then sets the initialized flag.
   /// </summary>
   public override void Initialize()
   {
      Refresh();

      m_isInitialized = true;
   }

   public override void Dispose()
   {
      // Not used.
   }

   /// <summary>
   /// Cash and gold are pushed into the character selection on each open, so it shows balances as
   /// of opening; requestCharacterUnlock updates them after a successful purchase.
   /// </summary>
   public override void Open()
   {
      this.checkInitialize();
      this.gameObject.SetActive(true);

      m_selection.SetUserCash(TMonoSingleton<UserManager>.Instance.Cash);
      m_selection.SetUserGold(TMonoSingleton<UserManager>.Instance.Gold);
   }

   /// <summary>
   /// base.Display runs first, then the int is cast without a range check; a value such as 9
   /// matches none of ChangeScreen's panel checks, so all four panels are hidden, and IsDirectView
   /// reports true because 9 &gt; 4.
   /// </summary>
   public override void Display(int type = 0)
   {  
      base.Display(type);

      this.ChangeScreen((ScreenType)type);
   }

   /// <summary>
   /// Rebuilds the default panel (profile, equipped character, equipped spinboard) and the
   /// spinboard cell list from current singleton state; it runs on Initialize, each time Main is
   /// shown and after a character change, so edits made in sub-panels appear on return.
   /// </summary>
   public void Refresh()
   {
      this.SetUserInformation();
      this.SetCharacterInformation();
      this.SetSpinboardInformation();
      SetSpinboardView();
   }

   public override void Close()
   {
      this.gameObject.SetActive(false);
      this.SendClosedEvent();
   }

   public override UIType GetUIType()
   {
      return UIType.kUserInformation;
   }

   /// <summary>
   /// From a sub-panel reached through the main panel, back returns to Main and reports the press
   /// as handled; on Main, or in DirectCharacter or DirectSpinboard, base handling applies. Direct
   /// itself is not a direct view here, so it also goes back to Main.
   /// </summary>
   public override bool OnBackPressed()
   {
      if ((false == IsDirectView()) && (ScreenType.Main != m_currentScreenType)) // 하위 화면에서 Close를 대신한다.
      {
         ChangeScreen(ScreenType.Main);
         return true;
      }

      return base.OnBackPressed();
   }

   /// <summary>
   /// Strictly greater than Direct: Direct (4) gives false, DirectCharacter (5) and DirectSpinboard
   /// (6) give true.
   /// </summary>
   public bool IsDirectView()
   {
      return (int)m_currentScreenType > (int)ScreenType.Direct;
   }

   // Change Screen
   public void ChangeScreen(ScreenType type)
   {
      m_currentScreenType = type;

      TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType((int)type);

      // Main and Vip have no direct variant. Direct matches none of these four checks, so
      // switching to it leaves every panel hidden.
      DisplayUserInformationDefaultView(ScreenType.Main == type);
      DisplayCharacterSelectionUI(ScreenType.Character == type || ScreenType.DirectCharacter == type);
      DisplaySpinboardView(ScreenType.Spinboard==type || ScreenType.DirectSpinboard == type);
      DisplayVipView(ScreenType.Vip == type);
   }

   /// <summary>
   /// Closes the whole window whatever the current screen; the character and spinboard back paths
   /// call this in direct mode.
   /// </summary>
   public void ForceCloseView()
   {
      this.Close();
   }

   /// <summary>
   /// close 버튼 클릭시 이벤트 핸들러
   /// </summary>
   public void OnClickCloseViewButton()
   {
      // Sound
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      // ~Sound

      Close();
   }

   public void OnClickChangeMyFriendCard()
   {
   }

   public void OnClickGuildButton()
   {
      if (null == TMonoSingleton<SocialManager>.Instance.MyGuildInfo)
      {
         UIIndicator.Display(true);
         // Without cached guild info, the info is fetched first and the guild UI opens inside the
         // callback whatever the error value, so the indicator stays up until the reply arrives.
         TMonoSingleton<SocialManager>.Instance.RequestRoutineGetMyGuildInformation(TMonoSingleton<UserManager>.Instance.UserProperty.uid, (error) =>
         {
            TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 0, false);
            UIIndicator.Display(false);
         });
      }
      else
      {
         TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 0, false);
      }
   }
   #region Character
   
   /// <summary>
   /// Character Button Click Handler
   /// </summary>
   public void OnClickCharacterButton()
   {
      // Sound
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      // ~Sound

      ChangeScreen(ScreenType.Character);
   }

   #endregion

   #region Vip

   /// <summary>
   /// Vip Button Click Handler
   /// </summary>
   public void OnClickVipButton()
   {
      // Sound
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      // ~Sound

      ChangeScreen(ScreenType.Vip);
   }

   #endregion
   
   #region Spinboard
   
   /// <summary>
   /// Spinboard Button Click Handler
   /// </summary>
   public void OnClickSpinboardButton()
   {
      // Sound
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      // ~Sound

      ChangeScreen(ScreenType.Spinboard);
   }

   #region Spinboard LevelUp
   
   /// <summary>
   /// Spinboard LevelUp Button Click Handler
   /// </summary>
   public void OnClickSpinboardLevelUpButton()
   {
      // 사운드
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      // ~사운드

      SpinboardInfo spinboardInfo = TMonoSingleton<UserManager>.Instance.UserSpinboardBag.FindSpinboardInfo(TMonoSingleton<UserManager>.Instance.UserProperty.spinboard);
      // spinboardInfo is dereferenced without a null check, so this handler relies on the equipped
      // spinboard id being present in the user's spinboard bag.
      int spinboardDataId = (int)spinboardInfo.dataId;

      // The level-up view instance is fetched and given its spinboard before Open, so the data is
      // in place when the view opens.
      var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kSpinboardLevelUp) as UISpinboardLevelUpView;
      ui.SetSpinboard(spinboardDataId, spinboardInfo);
      TMonoSingleton<UIManager>.Instance.Open(UIType.kSpinboardLevelUp, 1, true);
   }

   #endregion
   #endregion

   #region Default

   /// <summary>
   /// Display for the default view
   /// </summary>
   /// <param name="display">If set to <c>true</c> display.</param>
   public void DisplayUserInformationDefaultView(bool display)
   {
      // Refresh runs only when the panel is shown, so each return to Main rebuilds its contents;
      // hiding skips the reload.
      if (display)
      {
         Refresh();
      }

      m_userInformationDefaultView.gameObject.SetActive(display);
   }

   /// <summary>
   /// Exchange User Information
   /// </summary>
   public void SetUserInformation()
   {
      UserManager userManager = TMonoSingleton<UserManager>.Instance;

      // Set User Monster Card
      ClientMonsterCard userMonsterCard = userManager.UserMonsterCardBag.FindMonsterCard(userManager.ProfileMonsterCardId);
      // If the profile monster card is not in the bag, the portrait keeps whatever sprite it had
      // before.
      if (null != userMonsterCard)
      {
         // The dictionary indexers in this method throw KeyNotFoundException for a data id,
         // account level or emblem missing from the logic tables.
         MonsterCardData userMonsterCardData = TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)userMonsterCard.DataId];
         m_userInformationDefaultView.SetUserMonsterCard(CommonDCUILogic.GetMonsterCardPortrait(userMonsterCardData.portrait, userMonsterCardData.portraitassetname));
      }

      m_userInformationDefaultView.SetUserLevel(userManager.Level);
      m_userInformationDefaultView.SetUserNickname(userManager.Nickname);
      // Required exp is the account table's exp for the current level; the view divides current
      // EXP by it, e.g. 450 of 1000 gives a 0.45 bar and "45%".
      m_userInformationDefaultView.SetUserExp(userManager.EXP, TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[userManager.Level].exp);

      // The guild button appears only when guild info is cached; otherwise the view gets a null
      // mark, which also hides its border, and the localized empty-guild name.
      if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null)
      {
         Sprite guildEmblemIcon = CommonDCUILogic.GetGuildEmblemIcon(TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[(int)TMonoSingleton<SocialManager>.Instance.MyGuildInfo.emblem].resource);
         m_userInformationDefaultView.SetUserGuild(guildEmblemIcon, TMonoSingleton<SocialManager>.Instance.MyGuildInfo.name);

         m_objectGuildButton.SetActive(true);
      }
      else
      {
         m_userInformationDefaultView.SetUserGuild(null, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_emptyguildname"));

         m_objectGuildButton.SetActive(false);
      }

      m_userInformationDefaultView.SetUserVipLevel(userManager.VIP);
      m_userInformationDefaultView.SetUserMaxCardCost(TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[userManager.Level].card_cost);
   }

   public void SetCharacterInformation()
   {
      m_userInformationDefaultView.SetCurrentCharacter(TMonoSingleton<UserManager>.Instance.CharacterBag.FindCharacter(TMonoSingleton<UserManager>.Instance.UserProperty.gameCharacter));
   }

   public void SetSpinboardInformation()
   {
      SpinboardInfo spinboardInfo = TMonoSingleton<UserManager>.Instance.UserSpinboardBag.FindSpinboardInfo(TMonoSingleton<UserManager>.Instance.UserProperty.spinboard);

      m_userInformationDefaultView.SetCurrentSpinboard(spinboardInfo);
      // The level-up button is shown only when the spinboard's level table has an entry for the
      // next level: at level 3 it appears if key 4 exists, and at the top level it is hidden.
      m_objectSpinboardLevelUpButton.SetActive(TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[(int)spinboardInfo.dataId].spinboardLevelDataDict.ContainsKey((int)spinboardInfo.level + 1));

   }
   #endregion

   #region Vip
   /// <summary>
   /// VIP data is reloaded on each show; while hidden, the panel keeps whatever it showed last.
   /// </summary>
   public void DisplayVipView(bool display)
   {
      if (display)
      {
         SetVipData();
      }
      m_vipView.gameObject.SetActive(display);
   }

   public void SetVipData()
   {
      m_vipView.SetUserVipLevel(TMonoSingleton<UserManager>.Instance.VIP, TMonoSingleton<UserManager>.Instance.UserProperty.cash_cumulative);
      m_vipView.SetVipData(TMonoSingleton<UserManager>.Instance.VIP);
   }

   /// <summary>
   /// Close and back on the VIP panel both return to Main unconditionally, since VIP has no direct
   /// variant.
   /// </summary>
   public void OnClickVipCloseButton()
   {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      ChangeScreen(ScreenType.Main);
   }

   public void OnClickVipBackButton()
   {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      ChangeScreen(ScreenType.Main);
   }

   #endregion

   #region Character
   /// <summary>
   /// Activates the panel and then calls Initailize each time it is shown, so the selection state
   /// is set up again on every entry.
   /// </summary>
   public void DisplayCharacterSelectionUI(bool display)
   {
      m_characterSelectionUIObject.SetActive(display);

      if (display)
      {
         m_selection.Initailize();
      }
   }

   public void OnClickCharacterCloseButton()
   {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

      characterBackButton();
   }

   public void OnClickCharacterBackButton()
   {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

      characterBackButton();
   }

   /// <summary>
   /// Shared by the character close and back buttons: in direct mode the whole window closes;
   /// otherwise the screen returns to Main, which refreshes the default panel.
   /// </summary>
   private void characterBackButton()
   {
      if (true == IsDirectView())
      {
         ForceCloseView();
      }
      else
      {
         ChangeScreen(ScreenType.Main);
      }
   }

   /// <summary>
   /// 캐릭터 선택 버튼 클릭 이벤트 핸들러
   /// </summary>
   public void OnClickSelectCharacterButton()
   {
      // Sound
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      // ~Sound

      ClientCharacter characetr = TMonoSingleton<UserManager>.Instance.CharacterBag.FindCharacter(m_selection.GetCurrentCharacterDataId());

      // When the selected character is already equipped, no request is sent; the panel simply
      // refreshes and leaves. characetr is dereferenced without a null check.
      if (TMonoSingleton<UserManager>.Instance.UserProperty.gameCharacter == characetr.CharacterId)
      {
         Refresh();
         characterBackButton();
         return;
      }

      requestChangeCharacter(characetr.CharacterId);
   }

   private void requestChangeCharacter(ulong characterId)
   {
      UIIndicator.Display(true);
      // A null or empty error string counts as success; the indicator is hidden after either
      // branch.
      TMonoSingleton<UserManager>.Instance.RequestChangeCharacter(characterId, error =>
      {
         if (true == string.IsNullOrEmpty(error))
         {
            Refresh();
            characterBackButton();
         }
         else
         {
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("requestChangeCharacter Failed.\n{0}", error), false);
         }

         UIIndicator.Display(false);
      });
   }

   /// <summary>
   /// isGold picks the gold or the cash path. With enough funds a purchase confirmation opens;
   /// otherwise an alert opens whose button index 1 opens the currency shop at tab 3 on the gold
   /// path or tab 2 on the cash path.
   /// </summary>
   public void OnClickPurchaseButton(bool isGold)
   {
      // Sound
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      // ~Sound

      int dataId = m_selection.GetCurrentCharacterDataId();
      CharacterData characterData = TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[dataId];

      if (true == isGold)
      {
         if (true == TMonoSingleton<UserManager>.Instance.IsEnoughGold(characterData.gold_cost))
         {
            purchaseCharacterUseGold(dataId, characterData);
         }
         else
         {
            var delegatePopup = new PopupViewDelegate();
            delegatePopup.ButtonClicked += index =>
            {
               if (1 == index)
               {
                  var ui = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
                  ui.OnTab(3);
               }
            };
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, delegatePopup);
         }
      }
      else
      {
         if (true == TMonoSingleton<UserManager>.Instance.IsEnoughCash(characterData.cash_cost))
         {
            purchaseCharacterUseCash(dataId, characterData);
         }
         else
         {
            var delegatePopup = new PopupViewDelegate();
            delegatePopup.ButtonClicked += index =>
            {
               if (1 == index)
               {
                  var ui = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
                  ui.OnTab(2);
               }
            };
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash"), true, delegatePopup);
         }
      }
   }

   private void purchaseCharacterUseGold(int dataId, CharacterData characterData)
   {
      // The localized template receives three arguments: {0} opens a color tag and adds the
      // currency label, {1} is the cost formatted with "n0" (12500 becomes "12,500" under a
      // comma-grouping culture) and closes that tag, and {2} is the colored character name in
      // brackets; the template must keep {0} before {1} for the tag to pair.
      string message = string.Format(
                        TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchasecharacter"),
                        string.Format("{0}{1}", "<color=#FFB202FF>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_gold")),
                        string.Format("{0}</color>", characterData.gold_cost.ToString("n0")),
                        string.Format("<color=#038DDDFF>[ {0} ]</color>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(characterData.name)));
      
      CurrencyType currencyType = CurrencyType.kGold;
      int price = characterData.gold_cost;
      
      var delegatePopup = new PopupViewDelegate();
      delegatePopup.ButtonClicked += index =>
      {
         if (1 == index)
         {
            // Only button index 1 of the purchase popup triggers the unlock, here with isCash
            // false.
            requestCharacterUnlock(dataId, false);
         }
      };

      TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchasePopup(message, currencyType, price, delegatePopup);
   }

   private void purchaseCharacterUseCash(int dataId, CharacterData characterData)
   {
      string message = string.Format(
                        TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchasecharacter"),
                        string.Format("{0}{1}", "<color=#FFB202FF>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_cash")),
                        string.Format("{0}</color>", characterData.cash_cost.ToString("n0")),
                        string.Format("<color=#038DDDFF>[ {0} ]</color>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(characterData.name)));

      CurrencyType currencyType = CurrencyType.kCash;
      int price = characterData.cash_cost;

      var delegatePopup = new PopupViewDelegate();
      delegatePopup.ButtonClicked += index =>
      {
         if (1 == index)
         {
            // Same confirmation rule as the gold path, but the unlock is requested with isCash
            // true.
            requestCharacterUnlock(dataId, true);
         }
      };

      TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchasePopup(message, currencyType, price, delegatePopup);
   }

   private void requestCharacterUnlock(int characterDataId, bool isCash)
   {
      UIIndicator.Display(true);

      // characterData is read before the request so the callback deducts the same table price the
      // popup showed.
      CharacterData characterData = TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[characterDataId];
      // On success the price is deducted from the local balance, e.g. 5000 gold minus a 1200 cost
      // leaves 3800; the new balance is pushed to the selection and its list refreshed.
      TMonoSingleton<UserManager>.Instance.RequestCharacterUnlock(characterDataId, false, isCash, error =>
         {
            if (true == string.IsNullOrEmpty(error))
            {
               if (true == isCash)
               {
                  TMonoSingleton<UserManager>.Instance.Cash -= characterData.cash_cost;
                  m_selection.SetUserCash(TMonoSingleton<UserManager>.Instance.Cash);
               }
               else
               {
                  TMonoSingleton<UserManager>.Instance.Gold -= characterData.gold_cost;
                  m_selection.SetUserGold(TMonoSingleton<UserManager>.Instance.Gold);
               }

               m_selection.Refresh();
            }
            else
            {
               TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("requestCharacterUnlock Failed.\n{0}", error), false);
            }

            UIIndicator.Display(false);
         });
   }
   #endregion

   #region Spinboard
   public void DisplaySpinboardView(bool display)
   {
      m_spinboardView.gameObject.SetActive(display);
   }

   public void SetSpinboardView()
   {      
      SpinboardInfo spinboardInfo = TMonoSingleton<UserManager>.Instance.UserSpinboardBag.FindSpinboardInfo(TMonoSingleton<UserManager>.Instance.UserProperty.spinboard);
      // The view receives the whole spinboard data table from LogicDataManager, not only the
      // boards the user owns.
      Dictionary<int, SpinboardData> userSpinboardData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict;
      m_spinboardView.SetSpinboardCells(userSpinboardData);            
   }

   /// <summary>
   /// Spinboard Close Button Click Handler
   /// </summary>
   public void OnClickSpinboardViewCloseButton()
   {
      // Routes through the public back handler, which requests the click sound again, so closing
      // plays it once here and once there.
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      OnClickSpinboardViewBackButton();
   }

   /// <summary>
   /// Spinboard Back Button Click Handler
   /// </summary>
   public void OnClickSpinboardViewBackButton()
   {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      spinboardViewBackButton();
   }

   /// <summary>
   /// Same rule as characterBackButton: in direct mode the whole window closes; otherwise the
   /// screen returns to Main.
   /// </summary>
   private void spinboardViewBackButton()
   {
      if (true == IsDirectView())
      {
         ForceCloseView();
      }
      else
      {
         ChangeScreen(ScreenType.Main);
      }
   }
   #endregion
}
