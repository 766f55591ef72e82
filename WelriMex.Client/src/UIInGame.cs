/*
 * Drives the in-game HUD for both dungeon and PvP play. Initialize registers pooled floating-text
 * objects and subscribes to chat notices, InitializeMonsterCardView builds the card views for the
 * current dungeon type, and Open and Close show or hide the HUD together with its pool. Damage
 * numbers, banners and point counters are built from shared fields (a reusable StringBuilder,
 * running draw and total sums, the current banner task) and are animated through coroutines or
 * Task objects. The re-spin path clears the previous slot result and then queues its redraw steps
 * on RendererManager so they play in order. The file also covers repeat-dungeon controls, skill
 * descriptions and a notice ticker that scrolls each frame.
 */
using DCClient.Data;
using WelriMex;
using WelriMex.Logic;
using PelbeLor;
using PelbeLor.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Expects Initialize to run before Open, and InitializeMonsterCardView to run before any card-view
/// call, because the card views are created at run time rather than assigned in the inspector.
/// </summary>
public class UIInGame : UIBase
{
    /// <summary>
    /// Each member's integer value indexes both m_outlineColors and m_fontColorCodes, which have
    /// eight entries each, one per member; adding a member without extending both arrays makes
    /// DisplayInformationText throw IndexOutOfRangeException.
    /// </summary>
    public enum InformationTextType
    {
        Basic,
        Player,
        Enemy,
        Bonus,
        Fist,
        Sword,
        Bow,
        Magic,
    }

    public const string HealString = "HEAL";

    public const string RevivalString = "REVIVAL";

    [SerializeField]
    private InGameUIPool m_inGameObjectPool;

    [SerializeField]
    private UIInformationTextAnimations m_infoTextAnimations;

    [SerializeField]
    private CreatureInfoView m_creatureInfoView;

    /// <summary>
    /// Set only by InitializeMonsterCardView; it stays null until then, which is why
    /// PreActiveCardAnimation and OnBackPressed check it.
    /// </summary>
    private MonsterCardView m_monsterCardView;

    /// <summary>
    /// Assigned only in the PvP branch of InitializeMonsterCardView, so outside PvP it stays null
    /// and GetPvPMonsterCardView returns null.
    /// </summary>
    private MonsterCardView m_pvpMonsterCardView;


    [SerializeField]
    private Transform m_transformMonsterCardViewParent;

    [SerializeField]
    private Transform m_transformPvPMonsterCardViewParent;

    /// <summary>
    /// Card-view prefabs: the _5 layout is used when a friend card exists outside PvP, and the _4
    /// layout is used in every other non-PvP case.
    /// </summary>
    [SerializeField]
    private GameObject m_objectMonsterCardView_5;
    [SerializeField]
    private GameObject m_objectMonsterCardView_4;

    /// <summary>
    /// In PvP this one prefab is instantiated twice, for the player view and for the enemy view,
    /// which differ only in parent and scale.
    /// </summary>
    [SerializeField]
    private GameObject m_objectMonsterCardView_PvP;
    [SerializeField]
    private GameObject m_objectMonsterCardView_PvPEnemy;

    [SerializeField]
    private SlotView m_slotView;

    [SerializeField]
    private BottomMenuView m_bottomMenuView;

    [SerializeField]
    private BuffView m_buffView;

    [SerializeField]
    private BuffView m_pvpBuffView;

    [SerializeField]
    private InGameDefeat m_inGameDefeat;

    [SerializeField]
    private UITutorial m_uiTutorial;

    [SerializeField]
    private Image m_infoBackground;
    [SerializeField]
    private TextMeshProUGUI m_infoText;

    /// <summary>
    /// GetDamageText opens a green tag with an explicit plus sign for gains; the yellow tag for
    /// losses has no sign because a negative number already prints its own minus.
    /// </summary>
    private string m_plus = "<color=green>+";

    private string m_minus = "<color=yellow>";

    /// <summary>
    /// Closes the color tag that m_plus or m_minus opened, after the formatted amount is inserted.
    /// </summary>
    private string m_damageFormat = "{0}</color>";

    private string m_subDescriptionFormat = "<sub>{0}</sub>";

    [SerializeField]
    private GameObject m_bossInObject;

    [SerializeField]
    private GameObject m_suddenAttackObject;

    [SerializeField]
    private Text m_playerSkillDesc;

    [SerializeField]
    private Text m_playerSkillDescBackground;

    [SerializeField]
    private Text m_playerPassiveSkillDesc;

    [SerializeField]
    private Text m_playerPassiveSkillDescBackground;

    [SerializeField]
    private Text m_enemySkillDesc;

    [SerializeField]
    private Text m_enemySkillDescBackground;

    /// <summary>
    /// Both arrays are read with (int)InformationTextType: outlines for the TMP outline and font
    /// codes for the rich-text prefix, so their order must match the enum.
    /// </summary>
    Color[] m_outlineColors = { Color.black, Color.black, Color.black, Color.black, Color.black, Color.black, Color.black, Color.black };
    string[] m_fontColorCodes = { "<color=white>", "<#00D3FF>", "<#FF2E04>", "<#FBFF00>", "<#60CAFF>", "<#FF2E04>", "<#6AC318>", "<#CDA5FF>" };

    /// <summary>
    /// These prefab fields are filled lazily from Resources the first time they are needed and are
    /// cached after that.
    /// </summary>
    private GameObject m_damagetTextPrefab;

    private GameObject m_ingameTextPrefab;

    private GameObject m_creaturePropertyPrefab;

    private GameObject m_slotTrailEffectPrefab;

    /// <summary>
    /// Running sum of draw points. It is the start value for the next draw animation and is set
    /// back to 0 by ResetDrawText.
    /// </summary>
    private float m_beforeDrawPoint;

    [SerializeField]
    private Text m_drawPointText;

    [SerializeField]
    private GameObject m_drawObject;

    /// <summary>
    /// Unscaled running total; the shown number is this value multiplied by
    /// RendererManager.TotalPointIncreaseValue inside TotalPointTextAnimation.
    /// </summary>
    private float m_beforeTotalPoint;

    [SerializeField]
    private Text m_TotalPointText;

    [SerializeField]
    private Text m_TotalPointTextShadow;

    [SerializeField]
    private GameObject m_totalObject;

    [SerializeField]
    private GameObject m_totalPointEffect;

    [SerializeField]
    private GameObject m_spinBoardEffectObject;

    [SerializeField]
    private GameObject m_endingSpriteEffect;

    [SerializeField]
    private GameObject m_startAnimationObject;

    [SerializeField]
    private GameObject m_pvpUserStartAnimationObject;

    [SerializeField]
    private GameObject m_pvpEnemyStartAnimationObject;

    

    [SerializeField]
    private List<GameObject> m_startMonsterDummyObject;

    [SerializeField]
    private List<GameObject> m_startPvPUserObject;

    [SerializeField]
    private List<GameObject> m_startPvPMonsterObject;


    [SerializeField]
    private GameObject m_monsterCardAnimationObject;

    [SerializeField]
    private GameObject m_monsterCardDummyObject;

    [SerializeField]
    private GameObject m_feverDragonObject;

    [SerializeField]
    private List<GameObject> m_startAnimationObjects;

    /// <summary>
    /// One builder reused by GetDamageText and emptied after each use. It is created in
    /// InitializeDamageTextPool, so GetDamageText needs Initialize to have run first.
    /// </summary>
    private StringBuilder m_stringBuilder;

    public InGameUIPool Pool
    {
        get
        {
            return this.m_inGameObjectPool;
        }
    }

    [SerializeField]
    private UIInGamePause m_pauseView;

    /// <summary>
    /// The pool must be initialized before InitializeDamageTextPool registers its keys. The chat
    /// subscription made here is removed again in Dispose.
    /// </summary>
    public override void Initialize()
    {
        this.m_inGameObjectPool.Intialize();
        this.InitializeDamageTextPool();
        this.m_buffView.Init();

        if (m_pvpBuffView != null)
        {
            m_pvpBuffView.Init();
        }

        TMonoSingleton<UIManager>.Instance.FireBaseChatting.OnChatReceived += onChatReceived;
        isNotice = false;

        m_isInitialized = true;
    }

    /// <summary>
    /// Mirrors Initialize by unsubscribing from chat, then hides the notice bar.
    /// </summary>
    public override void Dispose()
    {
        TMonoSingleton<UIManager>.Instance.FireBaseChatting.OnChatReceived -= onChatReceived;
        m_objectNotice.SetActive(false);
    }

    /// <summary>
    /// Resets the per-run visuals (turn view, ending effect and its image) each time the HUD opens.
    /// The repeat UI is shown only when repeat-story data exists and is playing; showing it also
    /// hides the bottom menu.
    /// </summary>
    public override void Open()
    {
        this.checkInitialize();

        ((Component)this.Pool).gameObject.SetActive(true);

        this.m_creatureInfoView.EnableTurnView(false);

        base.gameObject.SetActive(true);

        this.m_endingSpriteEffect.SetActive(false);
        this.m_endingSpriteEffect.GetComponent<SpriteEndingEffect>().EnableImage(false);

        if(TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData != null
            && TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying)
        {
            DisplayRepeatUI(true);
            DisplayRepeatButtons(true);
        }
        else
        {
            DisplayRepeatUI(false);
            DisplayRepeatButtons(false);
        }
    }

    /// <summary>
    /// Pooled texts are created under the pool's transform, so hiding the pool hides every floating
    /// text along with the HUD.
    /// </summary>
    public override void Close()
    {
        ((Component)this.Pool).gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Coroutine that switches on every object under the card view, every Text under this HUD, the
    /// creature info view and the boss-in object, keeps them on through one rendered frame, then
    /// puts each child back to the activeSelf value it recorded. Afterwards the card views and
    /// creature info view are hidden and the info text is disabled, whatever their earlier state.
    /// It does nothing while m_monsterCardView is null.
    /// </summary>
    public IEnumerator PreActiveCardAnimation()
	{
        if (null != this.m_monsterCardView)
        {
            yield return null;

            this.m_monsterCardView.gameObject.SetActive(true);
            // Passing true includes inactive children and the root. The bool array is kept
            // parallel by index so the same entry can be restored later.
            Transform[] ani = this.m_monsterCardView.GetComponentsInChildren<Transform>(true);
            bool[] enableList = new bool[ani.Length];

            for (int i = 0; i < ani.Length; i++)
            {
                enableList[i] = ani[i].gameObject.activeSelf;
                ani[i].gameObject.SetActive(true);
            }


            // This call searches the whole HUD, not only the card view, so every Text on the
            // screen is switched on for the frame.
            Text[] texts = GetComponentsInChildren<Text>(true);
            bool[] textArray = new bool[texts.Length];

            for (int i = 0; i < texts.Length; i++)
            {
                textArray[i] = texts[i].gameObject.activeSelf;
                texts[i].gameObject.SetActive(true);
            }

            this.m_creatureInfoView.gameObject.SetActive(true);
            Transform[] creatureInfoView = this.m_creatureInfoView.GetComponentsInChildren<Transform>(true);
            bool[] creatureInfoViewList = new bool[creatureInfoView.Length];

            for (int i = 0; i < creatureInfoView.Length; i++)
            {
                creatureInfoViewList[i] = creatureInfoView[i].gameObject.activeSelf;
                creatureInfoView[i].gameObject.SetActive(true);
            }

            this.m_bossInObject.gameObject.SetActive(true);

            // Waits until the frame has rendered before anything is turned back off.
            yield return new WaitForEndOfFrame();

            // The restore loops use the arrays saved above, in the order card view, creature info
            // view, then texts.
            for (int i = 0; i < ani.Length; i++)
            {
                ani[i].gameObject.SetActive(enableList[i]);
            }

            for (int i = 0; i < creatureInfoView.Length; i++)
            {
                creatureInfoView[i].gameObject.SetActive(creatureInfoViewList[i]);
            }


            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].gameObject.SetActive(textArray[i]);
            }

            this.m_bossInObject.gameObject.SetActive(false);

            this.m_creatureInfoView.gameObject.SetActive(false);
            this.m_monsterCardView.gameObject.SetActive(false);
            if (m_pvpMonsterCardView != null)
            {
                m_pvpMonsterCardView.gameObject.SetActive(false);
            }
            this.m_infoText.enabled = false;
            yield return null;
        }
    }

    /// <summary>
    /// Handles back presses in order of priority: the card view may consume the press; an open
    /// defeat or result screen swallows it; repeat mode opens the history popup; otherwise pause is
    /// toggled. Every path returns true, so the press is always reported as handled.
    /// </summary>
    public override bool OnBackPressed()
    {
        if (null != this.m_monsterCardView)
        {
            if (this.m_monsterCardView.OnBackPressed())
            {
                return true;
            }
        }

        // The result screen checked depends on play type: kPvP looks at UIPvPResult and every
        // other type looks at UIResult.
        if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
        {
            if (this.m_inGameDefeat.gameObject.activeSelf || (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kPvPResult) as UIPvPResult).gameObject.activeSelf)
            {
                return true;
            }
        }
        else
        {
            if (this.m_inGameDefeat.gameObject.activeSelf || (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).gameObject.activeSelf)
            {
                return true;
            }
        }

        if(TMonoSingleton<DungeonManager>.Instance.IsRepeatMode())
        {
            OnClickRepeatIconButton();
            return true;
        }

        // Back only toggles pause once the main tutorial check reports kNotPlaying.
        if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() == TutorialType.kNotPlaying)
        {
            if(this.m_pauseView.IsPause == true)
            {
                this.Resume();
            }
            else
            {
                this.Pause();
            }
        }

        return true;
    }

    public override UIType GetUIType()
    {
        return UIType.kInGame;
    }

    public GameObject GetFeverDragonObject()
    {
        return m_feverDragonObject;
    }

    public GameObject GetSpinBoardEffectObject()
    {
        return m_spinBoardEffectObject;

    }

    public GameObject GetSuddenAttackObject()
    {
        return m_suddenAttackObject;
    }


    public GameObject GetBossInObject()
    {
        return m_bossInObject;
    }
    
    public CreatureInfoView GetCreatureInfoView()
    {
        return this.m_creatureInfoView;
    }

    public MonsterCardView GetMonsterCardView()
    {
        return this.m_monsterCardView;
    }

    public MonsterCardView GetPvPMonsterCardView()
    {
        if (m_pvpMonsterCardView != null)
            return m_pvpMonsterCardView;

        return null;
    }

    public UITutorial GetTutorial()
    {
        return this.m_uiTutorial;
    }
    public SlotView GetSlotView()
    {
        return this.m_slotView;
    }

    public BuffView GetBuffMenuView()
    {
        return this.m_buffView;
    }

    public BuffView GetPvPBuffView()
    {
        return this.m_pvpBuffView;
    }

    public BottomMenuView GetBottomMenuView()
    {
        return this.m_bottomMenuView;
    }
    
    /// <summary>
    /// Activates the effect object before StartEnding is called. Open deactivates it again and
    /// turns its image off for the next run.
    /// </summary>
    public void PlayEndingSpriteEffect(Action endAction)
    {
        this.m_endingSpriteEffect.SetActive(true);
        SpriteEndingEffect spriteEnding = this.m_endingSpriteEffect.GetComponent<SpriteEndingEffect>();
        spriteEnding.StartEnding(endAction);
    }

    public GameObject GetEndingEffect()
    {
        return this.m_endingSpriteEffect;
    }

    public InGameDefeat GetInGameDefeat()
    {
        return m_inGameDefeat;
    }

    public GameObject GetStartAnimationObject()
    {
        return this.m_startAnimationObject;
    }

    public GameObject GetPvPUserStartAnimationObject()
    {
        return this.m_pvpUserStartAnimationObject;
    }

    public GameObject GetPvPEnemyStartAnimationObject()
    {
        return this.m_pvpEnemyStartAnimationObject;
    }

    public List<GameObject> GetStartAnimationDummy()
    {
        return this.m_startMonsterDummyObject;
    }

    public List<GameObject> GetStartPvPUserObjectList()
    {
        return this.m_startPvPUserObject;
    }

    public List<GameObject> GetStartPvPMonsterObjectList()
    {
        return this.m_startPvPMonsterObject;
    }

    public GameObject GetMonsterCardAnimationObject()
    {
        return this.m_monsterCardAnimationObject;
    }

    public GameObject GetMonsterCardAnimationDummy()
    {
        return this.m_monsterCardDummyObject;
    }

    /// <summary>
    /// Activates every listed object. Nothing in this class deactivates them again.
    /// </summary>
    public void PlayUIStartAnimation()
    {
        for (int count = 0; count < this.m_startAnimationObjects.Count; ++count)
        {
            this.m_startAnimationObjects[count].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Picks the card layout. With a friend card outside PvP it uses the _5 prefab. In PvP it
    /// builds the player view at 0.9 scale under the main parent and the enemy view at 0.52 scale
    /// under the PvP parent, even when a friend card exists. Otherwise it uses the _4 prefab. Each
    /// call instantiates new views, and the fields keep only the latest ones.
    /// </summary>
    public void InitializeMonsterCardView()
    {
        if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null
            && DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() != DungeonType.kPvP)
        {
            this.m_monsterCardView = InstantiationHelper.Instantiate<MonsterCardView>(m_objectMonsterCardView_5, m_transformMonsterCardViewParent, false);
        }
        else if (DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP)
        {
            this.m_monsterCardView = InstantiationHelper.Instantiate<MonsterCardView>(m_objectMonsterCardView_PvP, m_transformMonsterCardViewParent, false);
            this.m_monsterCardView.transform.localScale = new Vector3(0.9f, 0.9f, 1f);

            this.m_pvpMonsterCardView = InstantiationHelper.Instantiate<MonsterCardView>(m_objectMonsterCardView_PvP, m_transformPvPMonsterCardViewParent, false);
            this.m_pvpMonsterCardView.transform.localScale = new Vector3(0.52f, 0.52f, 1f);

            
        }
        else
        {
            this.m_monsterCardView = InstantiationHelper.Instantiate<MonsterCardView>(m_objectMonsterCardView_4, m_transformMonsterCardViewParent, false);
        }
    }

    /// <summary>
    /// Registers two pool keys, "DamageText" and "UIText". They share the reuse, reset and destroy
    /// callbacks but use different creators, and the key strings must match those used by
    /// GetDamageText and GetInGameText.
    /// </summary>
    private void InitializeDamageTextPool()
    {
        this.m_stringBuilder = new StringBuilder();
        this.m_inGameObjectPool.AddPool("DamageText", 50, ReusableDamageText,CreateDamageText, ResetDamageText, DestroyDamageText);
        this.m_inGameObjectPool.AddPool("UIText", 1, ReusableDamageText, CreateUIText, ResetDamageText, DestroyDamageText);
    }

    /// <summary>
    /// A pooled text counts as free as soon as it is inactive, so a text goes back to the pool
    /// simply by deactivating itself.
    /// </summary>
    private bool ReusableDamageText(GameObject damageTextObject)
    {
        return !damageTextObject.activeSelf;
    }

    /// <summary>
    /// If Resources.Load finds nothing the field stays null, and the next call tries the load
    /// again.
    /// </summary>
    private GameObject GetDamagetTextPrefab()
    {
        if (null == this.m_damagetTextPrefab)
        {
            m_damagetTextPrefab = Resources.Load<GameObject>("Prefabs/InGame/Damage Text");
        }
        return this.m_damagetTextPrefab;
    }

    private GameObject GetInGameTextPrefab()
    {
        if (null == this.m_ingameTextPrefab)
        {
            m_ingameTextPrefab = Resources.Load<GameObject>("Prefabs/InGame/UI Text");
        }
        return this.m_ingameTextPrefab;
    }

    private GameObject CreateDamageText()
    {
        UIDamageText uiDamageText = InstantiationHelper.Instantiate<UIDamageText>(this.GetDamagetTextPrefab(), this.m_inGameObjectPool.transform, false);
        uiDamageText.Initialize();
        return uiDamageText.gameObject;
    }

    private GameObject CreateUIText()
    {
        UIInGameText uiInGameText = InstantiationHelper.Instantiate<UIInGameText>(this.GetInGameTextPrefab(), this.m_inGameObjectPool.transform, false);
        uiInGameText.Initialize();
        return uiInGameText.gameObject;
    }

    /// <summary>
    /// Moves a reused object to the last sibling index so that, in Unity UI draw order, it renders
    /// above the other pooled texts.
    /// </summary>
    private void ResetDamageText(GameObject damageTextObject)
    {
        damageTextObject.transform.SetSiblingIndex(damageTextObject.transform.parent.childCount - 1);
    }

    private void DestroyDamageText(GameObject damageTextObject)
    {
        UnityEngine.Object.Destroy(damageTextObject);
    }

    public UIDamageText GetDamageText()
    {
        return this.Pool.NextFreeObject<UIDamageText>("DamageText");
    }

    public UIInGameText GetInGameText()
    {
        return this.Pool.NextFreeObject<UIInGameText>("UIText");
    }

    /// <summary>
    /// Draws the formatted amount at font size 30 and plays the chosen animation at speed 1. The
    /// amount string comes from the GetDamageText overload that takes a float.
    /// </summary>
    public void DrawDamageText(GameObject target, Vector2 adjustPosition, float amount, string description = null, string damageSubDescription = null, UIDamageText.AnimationType animationType = UIDamageText.AnimationType.Basic)
    {
        UIDamageText damageText = GetDamageText();
        damageText.SetTarget(target, adjustPosition, true);
        damageText.DrawDamageText(GetDamageText(amount, description, damageSubDescription), 30);

        damageText.Play(animationType, 1.0f);
    }

    /// <summary>
    /// Takes its object from the "DamageText" pool, not "UIText", and draws the given string as is,
    /// at fontSize and the given speed.
    /// </summary>
    public void DrawUIText(GameObject target, Vector2 adjustPosition, string text, int fontSize=24, float speed = 1, bool alwaysFollow = false, UIDamageText.AnimationType animationType = UIDamageText.AnimationType.Basic)
    {
        UIDamageText damageText = GetDamageText();
        damageText.SetTarget(target, adjustPosition, alwaysFollow);
        damageText.DrawDamageText(text, fontSize);

        damageText.Play(UIDamageText.AnimationType.Basic, speed);
    }

    /// <summary>
    /// Builds the rich-text amount and then empties the shared builder. For example, description
    /// "CRIT" with 1500 gives "CRIT", a newline, then "&lt;color=green&gt;+1,500&lt;/color&gt;". An
    /// amount of -200 with sub "x2" gives
    /// "&lt;color=yellow&gt;-200&lt;/color&gt;&lt;sub&gt;x2&lt;/sub&gt;". Zero is not greater than
    /// 0, so it gets the yellow tag. "n0" rounds to a whole number using the current culture's
    /// group separator.
    /// </summary>
    public string GetDamageText(float adjustHealth, string description, string damageSubDescription)
    {
        if (!string.IsNullOrEmpty(description)) this.m_stringBuilder.AppendLine(description);

        m_stringBuilder.Append(adjustHealth > 0 ? m_plus : m_minus);
        m_stringBuilder.AppendFormat(m_damageFormat, adjustHealth.ToString("n0"));

        if (!string.IsNullOrEmpty(damageSubDescription)) m_stringBuilder.AppendFormat(m_subDescriptionFormat, damageSubDescription);

        string returnText = m_stringBuilder.ToString();

        // Clearing the builder here is what lets the next call start from an empty buffer.
        m_stringBuilder.Remove(0, m_stringBuilder.Length);

        return returnText;
    }

    /// <summary>
    /// Uses the "UIText" pool, which was registered with one object.
    /// </summary>
    public void DrawUIInGameText(GameObject target, Vector2 adjustPosition, string message,bool alwaysFollow = false)
    {
        UIInGameText damageText = GetInGameText();
        damageText.SetTarget(target, adjustPosition, alwaysFollow);
        damageText.DrawText(message);
        damageText.Play();
    }

    /// <summary>
    /// Ignored while already paused or while a scene is loading, so repeated calls never stack.
    /// </summary>
    public void Pause()
    {
        if (this.m_pauseView.IsPause || SceneManager.Instance.IsLoading)
        {
            return;
        }

        this.m_pauseView.Pause();
    }

    /// <summary>
    /// Only loading blocks this. Unlike Pause, it does not check IsPause first.
    /// </summary>
    public void Resume()
    {
        if (SceneManager.Instance.IsLoading)
        {
            return;
        }

        this.m_pauseView.Resume();
    }

    /// <summary>
    /// Unity message sent when the app loses or regains focus. Only the losing side (isPause true)
    /// does anything, and only when the bottom menu allows pausing. Returning to the app never
    /// resumes the game by itself.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause && this.m_bottomMenuView.CanPauseGame())
        {
            // 반복모드가 비활성화되어 있을 때만 일시정지한다.
            if (TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData == null
               || TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying == false)
            {
                this.Pause();
            }
        }
    }

    /// <summary>
    /// Registers the "CreatureProperty" key, which GetCreatureProperty depends on; that key is not
    /// part of InitializeDamageTextPool.
    /// </summary>
    private void InitializeCreatureProperty()
    {
        this.m_inGameObjectPool.AddPool("CreatureProperty", 4, ReusableCreatureProperty, CreateCreatureProperty, ResetCreatureProperty, DestroyCreatureProperty);
    }

    private bool ReusableCreatureProperty(GameObject creaturePropertyObject)
    {
        return !creaturePropertyObject.activeSelf;
    }

    private GameObject GetCreaturePropertyPrefab()
    {
        if (null == this.m_creaturePropertyPrefab)
        {
            m_creaturePropertyPrefab = Resources.Load<GameObject>("Prefabs/InGame/Creature Property");
        }
        return this.m_creaturePropertyPrefab;
    }

    private GameObject CreateCreatureProperty()
    {
        UICreatureProperty uiCreatureProperty = InstantiationHelper.Instantiate<UICreatureProperty>(this.GetCreaturePropertyPrefab(), this.m_inGameObjectPool.transform, false);
        uiCreatureProperty.Initialize();
        return uiCreatureProperty.gameObject;
    }

    /// <summary>
    /// Same last-sibling move as ResetDamageText, so a reused property panel draws on top of the
    /// other pooled objects.
    /// </summary>
    private void ResetCreatureProperty(GameObject creaturePropertyObject)
    {
        creaturePropertyObject.transform.SetSiblingIndex(creaturePropertyObject.transform.parent.childCount - 1);
    }

    private void DestroyCreatureProperty(GameObject creaturePropertyObject)
    {
        UnityEngine.Object.Destroy(creaturePropertyObject);
    }

    public UICreatureProperty GetCreatureProperty()
    {
        return this.Pool.NextFreeObject<UICreatureProperty>("CreatureProperty");
    }

    public void AttachCreatureProperty(Creature creature)
    {
    }

    /// <summary>
    /// Shows a colored banner and does nothing while the HUD is inactive. The text is wrapped in
    /// the type's color code, and the background sprite path becomes combo_bg_02 for Enemy and
    /// combo_bg_01 for every other type. If a banner is still running, the new one is attached to
    /// that task's Finished event instead of starting now, so a banner in progress is not cut off.
    /// </summary>
    public void DisplayInformationText(string text, InformationTextType type, Action taskDone = null, float speed = 3, int animationNumber = 1)
    {
        if (!gameObject.activeSelf)
            return;

        var colorText = string.Format("{0}{1}</color>", m_fontColorCodes[(int)type], text);

        // The 0 is always overwritten by one of the branches below.
        var backGroundNumber = 0;

        if (type == InformationTextType.Bonus)
        {
            backGroundNumber = 1;
        }
        else if (type == InformationTextType.Enemy)
        {
            backGroundNumber = 2;
        }
        else
        {
            backGroundNumber = 1;
        }

        this.m_infoBackground.EnableSprite(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/combo_bg_{0:00}", backGroundNumber)), false, 1, 1);

        if (null != this.m_informationTextTask)
        {
            if (this.m_informationTextTask.Running)
            {
                this.m_informationTextTask.Finished += manual =>
                {
                    this.addInformationText(colorText, this.m_outlineColors[(int)type], taskDone, speed, animationNumber);
                };

                return;
            }
        }

        this.addInformationText(colorText, this.m_outlineColors[(int)type], taskDone, speed, animationNumber);
    }

	/// <summary>
	/// Task for the banner text that is playing now. DisplayInformationText reads it to decide
	/// whether to queue.
	/// </summary>
	private Task m_informationTextTask = null;

    /// <summary>
    /// Started together with the text task, but it is never checked for Running; only the text task
    /// controls queuing.
    /// </summary>
    private Task m_informationBackgroundTask = null;

	/// <summary>
	/// With animationNumber 1 the text slides left to right while the background slides right to
	/// left; any other value fades both out. Both tasks are started only at the end, once the
	/// outline color, the text and the completion callback are in place.
	/// </summary>
	private void addInformationText(string text, Color outlineColor, Action taskDone, float speed, int animationNumber)
	{
        IEnumerator animationInformation = null;
        if (animationNumber == 1)
        {
            animationInformation = this.m_infoTextAnimations.MoveScreenLeftToScreenRightAnimation(this.m_infoText, speed, 0.5f, true);
        }
        else
        {
            animationInformation = this.m_infoTextAnimations.FadeOutAnimation(this.m_infoText, speed, 0.5f, true);
        }

        this.m_informationTextTask = new Task(animationInformation, false);

        IEnumerator animationInformationBG = null;
        if (animationNumber == 1)
        {
            animationInformationBG = this.m_infoTextAnimations.MoveScreenRightToScreenLeftAnimation(this.m_infoBackground, speed, 0.5f, true);
        }
        else
        {
            animationInformationBG = this.m_infoTextAnimations.FadeOutAnimation(this.m_infoBackground, speed, 0.5f, true);
        }

        this.m_informationBackgroundTask = new Task(animationInformationBG, false);

        this.m_infoText.outlineColor = outlineColor;

        this.setInformationText(text);

        // taskDone runs when the text animation ends; the background task is not waited for.
        this.m_informationTextTask.Finished += manual =>
        {
            if (null != taskDone)
                taskDone();
        };

        this.m_informationTextTask.Start();
        this.m_informationBackgroundTask.Start();
	}

    public void setInformationText(string text)
    {
        this.m_infoText.text = text;
    }

    public void DefeatAnimation()
    {
        this.m_inGameDefeat.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the accumulated draw sum, not the text that is shown.
    /// </summary>
    public float GetDrawText()
    {
        return m_beforeDrawPoint;
    }

    /// <summary>
    /// StopCoroutine with a string stops only coroutines started by name, which is how
    /// DrawPointText starts this one.
    /// </summary>
    public void ResetDrawText()
    {
        StopCoroutine("DrawPointTextAnimation");
        m_drawPointText.text = string.Empty;

        m_beforeDrawPoint = 0;

        this.m_drawObject.SetActive(false);
    }

    /// <summary>
    /// StartCoroutine runs the coroutine up to its first yield at once, so it reads
    /// m_beforeDrawPoint before the add below. It then animates from the old sum to old plus point.
    /// For example, 1.5 plus 0.5 animates 1.5 to 2.0 and leaves the field at 2.0. A restart
    /// mid-animation begins from the stored sum, not from the value on screen.
    /// </summary>
    public void DrawPointText(float point)
    {
        m_drawObject.SetActive(true);

        StopCoroutine("DrawPointTextAnimation");

        StartCoroutine("DrawPointTextAnimation", point);

        m_beforeDrawPoint += point;
    }

    /// <summary>
    /// Runs for 0.1 seconds. Each frame closes the fraction deltaTime / 0.1 of the gap to the
    /// target, and the exact target is written at the end. Under "#.#", 2.0 shows "x 2", 1.55 shows
    /// "x 1.6", and 0 shows only "x " because the custom format prints no digit for zero.
    /// </summary>
    private IEnumerator DrawPointTextAnimation(float point)
    {
        float staticDelay = 0.1f;

        var delay = staticDelay;

        var adjustPoint = m_beforeDrawPoint;
        var newDrawPoint = m_beforeDrawPoint + point;

		while (delay > 0f)
		{
			var deltaTime = Time.deltaTime / staticDelay;

            m_drawPointText.text = string.Format("x {0:#.#}", adjustPoint);


            delay -= Time.deltaTime;

            adjustPoint += (newDrawPoint - adjustPoint) * deltaTime;

            yield return null;
		}

        m_drawPointText.text = string.Format("x {0:#.#}", newDrawPoint);
	}

    public void ResetTotalText()
    {
        StopCoroutine("TotalPointTextAnimation");

        m_TotalPointText.text = string.Empty;
        m_TotalPointTextShadow.text = string.Empty;

        m_beforeTotalPoint = 0;

        m_totalObject.SetActive(false);
    }

    public void EnableTotalText(bool enable)
    {
        m_totalObject.SetActive(enable);
    }

    /// <summary>
    /// Passes the current total as the start, so the number animates from the total to itself
    /// scaled by the current increase value. In fever it restarts "UINumberEffect" on layer 0 at
    /// time 0.
    /// </summary>
    public void UpdateTotalText()
    {
        m_totalObject.SetActive(true);

        StopCoroutine("TotalPointTextAnimation");

        StartCoroutine("TotalPointTextAnimation", m_beforeTotalPoint);

        if (DungeonManager.Instance.IsFever)
        {
            m_totalPointEffect.GetComponent<Animator>().Play("UINumberEffect", 0, 0);
        }
    }


    /// <summary>
    /// Adds first and passes the old total as the start value. For example, total 100 plus 50
    /// animates from 100 to 150 before scaling.
    /// </summary>
    public void DrawTotalText(float point)
    {
        float oldTotalPoint = m_beforeTotalPoint;

        m_beforeTotalPoint += point;

        this.m_totalObject.SetActive(true);
        
        StopCoroutine("TotalPointTextAnimation");

        StartCoroutine("TotalPointTextAnimation", oldTotalPoint);

        if (DungeonManager.Instance.IsFever)
        {
            m_totalPointEffect.GetComponent<Animator>().Play("UINumberEffect", 0, 0);
        }
    }

    /// <summary>
    /// Adds to the total with no redraw; the next DrawTotalText or UpdateTotalText shows the new
    /// value.
    /// </summary>
    public void NonDrawTotalText(float point)
    {
        m_beforeTotalPoint += point;
    }

    public float GetTotalPoint()
    {
        return m_beforeTotalPoint;
    }

    public GameObject GetTotalObject()
    {
        return m_totalObject;
    }

    /// <summary>
    /// Runs for 0.5 seconds with the same easing as the draw counter, writing the same value to the
    /// text and its shadow. Both ends are scaled by TotalPointIncreaseValue: with a value of 2,
    /// totals 100 to 150 show as 200 to 300. "{0:0}" rounds to a whole number.
    /// </summary>
    private IEnumerator TotalPointTextAnimation(float beforeTotalPoint)
    {
        float staticDelay = 0.5f;

        var delay = staticDelay;

        var adjustPoint = beforeTotalPoint * RendererManager.Instance.TotalPointIncreaseValue;
        var newTotalPoint = m_beforeTotalPoint * RendererManager.Instance.TotalPointIncreaseValue;

		while (delay > 0f)
		{
			var deltaTime = Time.deltaTime / staticDelay;

            m_TotalPointText.text = string.Format("{0:0}", adjustPoint);
            m_TotalPointTextShadow.text = string.Format("{0:0}", adjustPoint);


            delay -= Time.deltaTime;

            adjustPoint += (newTotalPoint - adjustPoint) * deltaTime;

            yield return null;
		}

        // The final value is formatted once here; passing that string through "{0:0}" again leaves
        // it unchanged.
        var totalPoint = string.Format("{0:0}", newTotalPoint);
        m_TotalPointText.text = string.Format("{0:0}", totalPoint);
        m_TotalPointTextShadow.text = string.Format("{0:0}", totalPoint);
    }

    /// <summary>
    /// Casts the current user to SlotMachinePlayer, sets it to auto-attack, disables the attack and
    /// respin buttons, then starts the card view's auto play.
    /// </summary>
    public void PlayAutoAttack()
    {
        var player = DungeonManager.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

        player.ChangeState (PlayerState.kAutoAttack);

        this.GetBottomMenuView().EnableAttackButton(false);
        this.GetBottomMenuView().EnableRespinButton(false);

        this.GetMonsterCardView().AutoPlay();
    }

	/// <summary>
	/// Works only while the player is in kEnablePlay. It clears the previous slot result's points,
	/// resets creature attack factors with a flag that is true in PvP, then queues respinRoutine as
	/// a function renderer and starts RendererManager playback.
	/// </summary>
	public void RecheckingResult()
	{
        var player = DungeonManager.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

		if (player.GetState() != PlayerState.kEnablePlay)
			return;
		var gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

		removeBeforeSlotMachineResult(gameui);

		player.ResetCreturesAttackFactor(DungeonManager.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP);

        TMonoSingleton<RendererManager>.Instance.AddRenderer(new FuncInfo(RendererType.Func, 0, () => { respinRoutine(gameui, player); }, 0));

        TMonoSingleton<RendererManager>.Instance.Play (true);
	}

	/// <summary>
	/// The monster-card pass must run first because it returns, through its out value, the summed
	/// earlier points that are passed on. The total counter is cleared last.
	/// </summary>
	private void removeBeforeSlotMachineResult(UIInGame gameui)
	{
		float beforeAttackFactor = 0.0f;

		removeBeforeMonsterCardSlotPoint(gameui, out beforeAttackFactor);
		removeBeforeCreatureHealthBarPoint(gameui, beforeAttackFactor);

        gameui.ResetTotalText();
	}

	/// <summary>
	/// For each card in the current deck, and then for the friend card when there is one, it adds
	/// that slot's earlier slot-machine point to the sum, zeroes the card's attack values and
	/// clears the slot.
	/// </summary>
	private void removeBeforeMonsterCardSlotPoint(UIInGame gameui, out float beforeAttackFactor)
	{
		beforeAttackFactor = 0.0f;

		List<ClientMonsterCard> currentDecks = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();

		foreach (ClientMonsterCard card in currentDecks)
		{
			MonsterCardSlot slot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(card);

			beforeAttackFactor += slot.GetBeforeSlotMachinePoint();

			card.AttackFactor = (0f);
            card.RealAttackFactor = (0f);
            card.AttackRate = (0f);
            card.ActiveAttackBuff = (0f);

			slot.ClearSlotMachinePoint();
		}

        if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard != null)
        {
            MonsterCardSlot slot = gameui.GetMonsterCardView().GetMonsterSlotForMonsterCard(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);

            beforeAttackFactor += slot.GetBeforeSlotMachinePoint();

            TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard.AttackFactor = (0f);
            TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard.AttackRate = (0f);
            TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard.ActiveAttackBuff = (0f);

            slot.ClearSlotMachinePoint();
        }
    }

	/// <summary>
	/// The damage preview is cleared on the boss view in boss dungeons and on the normal monster
	/// view otherwise.
	/// </summary>
	private void removeBeforeCreatureHealthBarPoint(UIInGame gameui, float beforeAttackFactor)
	{
		if (DungeonManager.Instance.GetCurrentDungeon().IsBoss())
		{
			gameui.GetCreatureInfoView().GetBossView().ResetCurrentDamage();
		}
		else
		{
			gameui.GetCreatureInfoView().GetMonsterView().ResetCurrentDamage();
		}
	}

    /// <summary>
    /// Runs when the renderer queue reaches it. It blocks play, drops duplicate paylines, queues
    /// scatter-luck icons, then paylines, then a final step that re-enables the cards and play. The
    /// renderers are added in that order.
    /// </summary>
    private void respinRoutine(UIInGame gameui, SlotMachinePlayer player)
	{
		player.ChangeState (PlayerState.kDisablePlay);

        player.SlotMachine.RemoveDuplicatePayLine();

        this.checkAndAddScatterLuckRenderer(player, player.SlotMachine.GetResult());

        this.drawPayline(player.SlotMachine);

        // 몬스터 카드가 팀 몬스터들의 슬롯 애니메이션을 백그라운드에서 시작했으므로
        // 콤보 계산 파이널 씬을 그리기 전에 모든 몬스터 카드의 슬롯 애니메이션을 리셋시킨다.
        TMonoSingleton<RendererManager>.Instance.AddRenderer(new FuncInfo(RendererType.Func, 0, () =>
             {
                 gameui.GetMonsterCardView().EnableMonsterCard();
                 player.ChangeState(PlayerState.kEnablePlay);
             }, 0, 0, () =>
             {
             }));
    }

    /// <summary>
    /// Walks the weapon SlotType values from kHammer to kWand inclusive. This relies on them being
    /// contiguous in the enum.
    /// </summary>
    private void drawPayline(SlotMachine slotMachine)
    {
        int startIndex = (int)SlotType.kHammer;
        for (int payLine = startIndex; payLine <= (int)SlotType.kWand; payLine++)
        {
            TMonoSingleton<RendererManager>.Instance.AddPayLineAndIconRender((SlotType)payLine, slotMachine);
        }
    }

	/// <summary>
	/// Resets ScatterBonusCount and then counts every kScatterLuck cell on every wheel. Renderers
	/// are queued only when at least two are found. For example, three scatters give a count of 3
	/// and three renderers, while one scatter gives a count of 1 and none.
	/// </summary>
	private void checkAndAddScatterLuckRenderer(SlotMachinePlayer player, SlotMachineSpinResult result)
	{
        TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount = 0;

        var scatterLuckRendererInfo = new List<ComboIconRendererInfo>();
        for (int wheelIndex = 0; wheelIndex < result.wheels.Count; wheelIndex++)
        {
            for (int slotIndex = 0; slotIndex < result.wheels[wheelIndex].slots.Count; slotIndex++)
			{
				if (result.wheels[wheelIndex].slots[slotIndex] == SlotType.kScatterLuck)
				{
					var iconRenderer = new ComboIconRendererInfo(RendererType.SlotMachine, null, 5, wheelIndex, slotIndex, SlotType.kScatterLuck, player.SlotMachine);

					scatterLuckRendererInfo.Add(iconRenderer);

					TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount++;
				}
			}
		}

		if (1 < scatterLuckRendererInfo.Count)
		{
			for (int index = 0; index < scatterLuckRendererInfo.Count; index++)
			{
                TMonoSingleton<RendererManager>.Instance.AddRenderer(scatterLuckRendererInfo[index]);
			}
		}
	}

    #region for dungeon client
    /// <summary>
    /// The text and its background copy always receive the same string.
    /// </summary>
    public void SetPlayerSkillDesc(string desc)
    {
        m_playerSkillDesc.text = desc;
        m_playerSkillDescBackground.text = desc;
    }

    public void SetEnemySkillDesc(string desc)
    {
        m_enemySkillDesc.text = desc;
        m_enemySkillDescBackground.text = desc;
    }

    public void SetPlayerPassiveSkillDesc(string desc)
    {
        m_playerPassiveSkillDesc.text = desc;
        m_playerPassiveSkillDescBackground.text = desc;
    }

    /// <summary>
    /// Toggles the text's parent, so everything under that parent is shown or hidden together.
    /// </summary>
    public void EnablePlayerSkillDesc(bool enable)
    {
        m_playerSkillDesc.transform.parent.gameObject.SetActive(enable);
    }

    public void EnableEnemySkillDesc(bool enable)
    {
        m_enemySkillDesc.transform.parent.gameObject.SetActive(enable);
    }

    public void EnablePlayerPassiveSkillDesc(bool enable)
    {
        m_playerPassiveSkillDesc.transform.parent.gameObject.SetActive(enable);
    }
    #endregion

    /******************************************\
     *              | RepeatUI |                *
    \******************************************/

    [SerializeField]
    private GameObject m_objectRepeatUI;
    [SerializeField]
    private GameObject m_objectRepeatButtonsParent;

    /// <summary>
    /// The repeat UI and the bottom menu are mutually exclusive: showing one hides the other.
    /// </summary>
    public void DisplayRepeatUI(bool display)
    {
        m_objectRepeatUI.SetActive(display);
        m_bottomMenuView.gameObject.SetActive(!display);
    }

    public void DisplayRepeatButtons(bool display)
    {
        m_objectRepeatButtonsParent.SetActive(display);
    }

    /*********************************************\
                   |반복던전 관련|
    \*********************************************/  
    
    public bool m_enableRepeatStoryDungeonHistoriesPopup = false;

    /// <summary>
    /// Also reached from OnBackPressed whenever repeat mode is active.
    /// </summary>
    public void OnClickRepeatIconButton()
    {
        TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup(true);
    }

    public void retryRepeatDungeon(Action retry)
    {
        StartCoroutine(retryRepeatDungeonRoutine(retry));
    }

    /// <summary>
    /// Polls each frame until the histories popup flag is cleared elsewhere. It then retries if
    /// repeat play is still on, and otherwise hides the repeat UI. It reads repeatStoryDungeonData
    /// with no null check, so that data must exist.
    /// </summary>
    private IEnumerator retryRepeatDungeonRoutine(Action retry)
    {
        while(m_enableRepeatStoryDungeonHistoriesPopup)
        {
            yield return null;
        }

        if (TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying)
        {
            if (null != retry)
            {
                retry();
            }
        }
        else
        {
            DisplayRepeatUI(false);
        }
    }


    /*********************************************\
                   |몬스터 카드 스킬 설명|
    \*********************************************/

    [SerializeField]
    private GameObject m_objectLeaderSkillDescription;

    [SerializeField]
    private GameObject m_objectLeaderMonsterCardDescription;
    [SerializeField]
    private GameObject m_objectFriendMonsterCardDescription;
    [SerializeField]
    private GameObject m_objectEnemyMonsterCardDescription;

    [SerializeField]
    private Text m_textLeaderCardSkillDescription;
    [SerializeField]
    private Text m_textFriendCardSkillDescription;
    [SerializeField]
    private Text m_textEnemyCardSkillDescription;

    /// <summary>
    /// Formats the localized description with the skill's value, looked up in SkillLeaderDataDict
    /// by m_skillId; the dictionary indexer throws KeyNotFoundException for an id that is missing.
    /// A null skill hides the description object.
    /// </summary>
    public void SetLeaderCardSkill(SkillLeader skill)
    {
        if (skill != null)
        {
            m_textLeaderCardSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skill.GetSkillDescKey()),
                TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skill.m_skillId].value);

            m_objectLeaderMonsterCardDescription.SetActive(true);
        }
        else
        {
            m_objectLeaderMonsterCardDescription.SetActive(false);
        }

    }

    /// <summary>
    /// Same lookup and formatting as SetLeaderCardSkill, writing to the friend text and object.
    /// </summary>
    public void SetFriendCardSkill(SkillLeader skill)
    {
        if (skill != null)
        {
            m_textFriendCardSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skill.GetSkillDescKey()),
                TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skill.m_skillId].value);

            m_objectFriendMonsterCardDescription.SetActive(true);
        }
        else
        {
            m_objectFriendMonsterCardDescription.SetActive(false);
        }
    }

    /// <summary>
    /// Same lookup and formatting again, for the enemy card.
    /// </summary>
    public void SetEnemyCardSkill(SkillLeader skill)
    {
        if (skill != null)
        {
            m_textEnemyCardSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skill.GetSkillDescKey()),
                TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skill.m_skillId].value);

            m_objectEnemyMonsterCardDescription.SetActive(true);
        }
        else
        {
            m_objectEnemyMonsterCardDescription.SetActive(false);
        }
    }

    /// <summary>
    /// Activates the description object and plays the first sound immediately, then the second
    /// sound 2.6 seconds later through UpdateTimer. Nothing here hides the object again.
    /// </summary>
    public void DisplayLeaderSkillDescriptionAnimation()
    {
        m_objectLeaderSkillDescription.SetActive(true);
        
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_leader_activate1));
        
        UpdateTimer updateTimer = new UpdateTimer();
        updateTimer.Start(2.6f, () =>
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_leader_activate2));
        });
    }


    /*********************************************\
                   |공지사항|
    \*********************************************/

    [SerializeField]
    private GameObject m_objectNotice;
    [SerializeField]
    private Text m_textNotice;
    [SerializeField]
    private Text m_textNoticeShadow;

    /// <summary>
    /// Half the text's preferred width plus 350. It is both the start x and the mirrored left bound
    /// at which the ticker wraps.
    /// </summary>
    private float noticeFirstPosition;
    private bool isNotice=false;

    /// <summary>
    /// Moves the shadow text left 20 units per second and jumps it back to the start once x reaches
    /// the negative bound. With a preferred width of 400 the start is 550, so one pass from 550 to
    /// -550 takes 55 seconds.
    /// </summary>
    private void Update()
    {
        if (isNotice)
        {
            m_textNoticeShadow.transform.localPosition = new Vector3(m_textNoticeShadow.transform.localPosition.x - Time.deltaTime * 20, m_textNoticeShadow.transform.localPosition.y, 0);
            if (m_textNoticeShadow.transform.localPosition.x <= -noticeFirstPosition)
            {
                m_textNoticeShadow.transform.localPosition = new Vector3(noticeFirstPosition, m_textNoticeShadow.transform.localPosition.y, 0);
            }
        }
    }

    /// <summary>
    /// Only kNotice messages are handled. Each one replaces the text, resets the ticker's start
    /// position and turns scrolling on.
    /// </summary>
    private void onChatReceived(ChatEntity entity)
    {
        if (entity.chatType == ChatType.kNotice)
        {
            isNotice = true;
            m_textNotice.text = entity.message;
            m_textNoticeShadow.text = entity.message;
            m_objectNotice.SetActive(true);
            noticeFirstPosition = (m_textNoticeShadow.preferredWidth / 2) + 350;
            m_textNoticeShadow.transform.localPosition = new Vector3(noticeFirstPosition, m_textNoticeShadow.transform.localPosition.y, 0);
        }
        
        
    }

}
