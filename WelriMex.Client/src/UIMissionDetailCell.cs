/*
 * Fills one row of a mission list from a MissionInfo and its MissionData table entry, and plays
 * the claim animation when the get button is pressed. SetMissionInfo is the entry point. It picks
 * a compact finished layout for a cleared last mission, or a full progress layout with rewards and
 * go and get buttons. In the progress layout it also assigns the callbacks that OnClickGetButton
 * and OnClickGoButton invoke. Icons come from a sprite pack that is loaded on first use and cached
 * per cell. A claim starts clearEffectRoutine at once, and IsAnimating stays true until that
 * routine reaches its end.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIMissionDetailCell : MonoBehaviour
{
    /// <summary>
    /// Its minHeight is set to 100 for the finished layout and 164 for the progress layout, so the
    /// row changes height inside its list.
    /// </summary>
    [SerializeField]
    private LayoutElement m_layoutElement = null;
    [SerializeField]
    private RectTransform m_commonObjectsRectTransform = null;
    [SerializeField]
    private GameObject m_progressMissionObject = null;
    [SerializeField]
    private GameObject m_endMissionObject = null;
    [SerializeField]
    private GameObject m_missionLevelUIObject = null;

    /// <summary>
    /// Backgrounds picked by state: wait when the slider is at exactly zero, in progress for any
    /// other progress, and done for the last mission.
    /// </summary>
    [SerializeField]
    private Sprite m_spriteInProgressBackground = null;
    [SerializeField]
    private Sprite m_spriteDoneBackground = null;
    [SerializeField]
    private Sprite m_spriteWaitBackground = null;

    [SerializeField]
    private Image m_imageMissionIcon = null;
    [SerializeField]
    private Image m_imageAchiveBorder = null;
    [SerializeField]
    private Text m_textMissionName = null;
    [SerializeField]
    private Text m_textMissionDescription = null;
    [SerializeField]
    private Text m_textMissionProgress = null;
    [SerializeField]
    private Slider m_sliderMisstionProgress = null;
    [SerializeField]
    private Image m_imageBackground = null;
    [SerializeField]
    private Image m_imageMissionCleared = null;
    [SerializeField]
    private Image m_imageMissionClearedEffect = null;
    [SerializeField]
    private Image m_imageNewBadge = null;

    [SerializeField]
    private Image m_imageLevelMark = null;

    [SerializeField]
    private Button m_buttonGet = null;
    [SerializeField]
    private Button m_buttonGo = null;

    /// <summary>
    /// Parallel lists indexed together by setRewards. m_objectRewards sets the slot count, so the
    /// image and text lists must hold at least as many entries.
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<GameObject> m_objectRewards = new System.Collections.Generic.List<GameObject>();
    [SerializeField]
    private System.Collections.Generic.List<Image> m_imageRewards = new System.Collections.Generic.List<Image>();
    [SerializeField]
    private System.Collections.Generic.List<Text> m_textRewards = new System.Collections.Generic.List<Text>();

    /// <summary>
    /// Applied to the mission icon only in the finished layout; every other fill sets the material
    /// back to null.
    /// </summary>
    [SerializeField]
    private Material m_materialGray = null;

    /// <summary>
    /// Loaded by the first setMissionIcon call and reused afterwards; setLevelMark relies on it
    /// already being loaded.
    /// </summary>
    private MissionIconSpritePack spritePack = null;

    /// <summary>
    /// Both are assigned only by the progress branch of SetMissionInfo. Until then they are null
    /// and the click handlers do nothing.
    /// </summary>
    private System.Action m_goButtonClicked = null;
    private System.Action m_getButtonClicked = null;

    /// <summary>
    /// Kept so that setMissionCleared, which also runs later from the effect coroutine, can check
    /// whether this is the last mission.
    /// </summary>
    private MissionInfo m_missionInfo = null;

    /// <summary>
    /// Set true at the start of clearEffectRoutine and false one frame after the fade ends.
    /// </summary>
    private bool m_isAnimating = false;

    public void SetGetButtonName(string name)
    {
        m_buttonGet.gameObject.name = name;
    }

    public void SetMissionInfo(MissionInfo missionInfo, bool clearNewMark)
    {
        m_missionInfo = missionInfo;

        int misssionId = (int)missionInfo.missionId;
        MissionData data = TMonoSingleton<MissionManager>.Instance.GetMissionData(misssionId);

        // The finished layout needs the mission to be both the last one and already cleared. A
        // last mission that is not yet cleared still gets the progress layout.
        bool isEndMission = (TMonoSingleton<MissionManager>.Instance.IsLastMission(misssionId) && missionInfo.isCleared);
        // Table type 1 is a regular mission. Any other type is shown with an achievement border
        // and a level mark.
        bool isMission = (1 == data.type);

        m_endMissionObject.SetActive(isEndMission);
        m_progressMissionObject.SetActive(!isEndMission);

        setMissionIcon(data.icon, isMission, isEndMission);
        setMissionName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.name), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.desc));
        setNewMission(missionInfo, clearNewMark);
        // Hides any cleared stamp left by an earlier fill or claim effect. For a last mission this
        // also sets the done background, which setMissionProgress replaces again in the progress
        // branch.
        setMissionCleared(false);

        if (isMission == true)
        {
            m_missionLevelUIObject.SetActive(false);
        }
        else
        {
            // The level is the id's last two digits, so id 20307 gives 7 and the sprite name
            // level7. This needs spritePack, which setMissionIcon loaded above.
            setLevelMark(misssionId % 100);
            m_missionLevelUIObject.SetActive(true);
        }

        if (isEndMission == true)
        {
            // Finished layout: the content sits at its origin, the row is shorter, and a done text
            // replaces the progress count.
            m_commonObjectsRectTransform.anchoredPosition = Vector2.zero;
            m_layoutElement.minHeight = 100;
            setEndMissionDoneMessage();

            m_imageBackground.EnableSprite(m_spriteDoneBackground, false);
        }
        else
        {
            // Progress layout: the content moves 30 units up and the row is taller, leaving room
            // for the reward slots and buttons.
            m_commonObjectsRectTransform.anchoredPosition = (Vector2.up * 30);
            m_layoutElement.minHeight = 164;
            setMissionProgress(missionInfo.currentValue, missionInfo.clearValue);
            setRewards(data.reward_ID);
            setGoButton(missionInfo.currentValue < missionInfo.clearValue);
            setGoNowButton(data.shortcut);
            // Get appears only when the target is reached but not yet claimed. With current 10,
            // clear 10 and not cleared, go is hidden and get is shown.
            setGetButton((missionInfo.currentValue >= missionInfo.clearValue) && (missionInfo.isCleared == false));
            setGetRewardButton(missionInfo.missionId);
        }
    }

    private void setLevelMark(int level)
    {
        m_imageLevelMark.EnableSprite(spritePack.GetSprite(string.Format("level{0}", level), false), true);
    }

    private void setNewMission(MissionInfo missionInfo, bool clearNewMark)
    {
        // With clearNewMark set, the mission is confirmed with the manager after the badge is
        // switched on, so this fill still shows the badge.
        if (TMonoSingleton<MissionManager>.Instance.IsNewMission(missionInfo) == true)
        {
            m_imageNewBadge.enabled = true;

            if (clearNewMark == true)
                TMonoSingleton<MissionManager>.Instance.ConfirmMission(missionInfo);
        }
        else
        {
            m_imageNewBadge.enabled = false;
        }
    }

    private void playClearEffect()
    {
        // The coroutine is started by its name string, so the string must stay equal to the method
        // name clearEffectRoutine.
        this.StartCoroutine("clearEffectRoutine");
    }

    public bool IsAnimating
    {
        get
        {
            return m_isAnimating;
        }
    }

    /// <summary>
    /// Runs in two phases. First the effect image shrinks from 400x400 toward 197x196 by
    /// deltaTime*1000 pixels a frame; at 60 fps that is about 16.7 px, or roughly 12 frames. Then
    /// the get button is hidden, the cleared stamp shown, and the effect fades by deltaTime*2 alpha
    /// a frame, about 30 frames.
    /// </summary>
    private System.Collections.IEnumerator clearEffectRoutine()
    {
        m_isAnimating = true;

        Vector2 originalSize = new Vector2(197, 196);
        Vector2 adjustSize = new Vector2(400, 400);
        Color color = Color.white;
        float adjustValue = Time.deltaTime * 1000;

        m_imageMissionClearedEffect.rectTransform.sizeDelta = adjustSize;
        m_imageMissionClearedEffect.color = color;
        m_imageMissionClearedEffect.enabled = true;

        // Stops before a step would pass the target width, then snaps to the exact size. Height
        // takes the same steps, and the snap sets it to 196.
        while (adjustSize.x - adjustValue > originalSize.x)
        {
            adjustSize.x -= adjustValue;
            adjustSize.y -= adjustValue;

            m_imageMissionClearedEffect.rectTransform.sizeDelta = adjustSize;
            adjustValue = Time.deltaTime * 1000;

            yield return null;
        }

        m_imageMissionClearedEffect.rectTransform.sizeDelta = originalSize;

        setGetButton(false);
        setMissionCleared(true);
        adjustValue = Time.deltaTime * 2;

        while (color.a - adjustValue > 0)
        {
            color.a -= adjustValue;
            m_imageMissionClearedEffect.color = color;
            adjustValue = Time.deltaTime * 2;

            yield return null;
        }

        color.a = 0;
        m_imageMissionClearedEffect.enabled = false;

        // One more frame passes before IsAnimating turns false.
        yield return null;

        m_isAnimating = false;
    }

    private void setMissionIcon(string iconName, bool isMission, bool isEndMission)
    {
        // Loaded once per cell and kept for every later fill.
        if (null == spritePack)
            spritePack = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>("Prefabs/MissionIcon/MissionIconSpritePack").GetComponent<MissionIconSpritePack>();

        m_imageMissionIcon.EnableSprite(spritePack.GetSprite(iconName, true), isMission);
        m_imageMissionIcon.material = isEndMission ? m_materialGray : null;
        m_imageAchiveBorder.enabled = !isMission;

        // Achievement icons get a fixed 73x74 size; regular missions keep whatever size the icon
        // already has.
        if (!isMission)
            m_imageMissionIcon.rectTransform.sizeDelta = new Vector2(73, 74);
    }

    private void setMissionName(string name, string description)
    {
        m_textMissionName.text = name;
        m_textMissionDescription.text = description;
    }

    private void setEndMissionDoneMessage()
    {
        m_textMissionProgress.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_done");
    }

    private void setMissionProgress(uint current, uint total)
    {
        // Clamps overshoot, so 15 of 10 shows 10/10 and a full slider.
        if (current > total)
            current = total;

        // The rich-text color tag tints only the slash and the total.
        m_textMissionProgress.text = string.Format("{0}<color=#86652DFF>/{1}</color>", current, total);
        m_sliderMisstionProgress.value = (float)current / (float)total;
        m_imageBackground.EnableSprite(0 == m_sliderMisstionProgress.value ? m_spriteWaitBackground : m_spriteInProgressBackground, false);
    }

    private void setMissionCleared(bool cleared)
    {
        m_imageMissionCleared.enabled = cleared;

        // Reads m_missionInfo, so SetMissionInfo must have run before this is called.
        bool isEndMission = TMonoSingleton<MissionManager>.Instance.IsLastMission((int)m_missionInfo.missionId);

        // For the last mission the done background is set whether cleared is true or false.
        if (isEndMission == true)
            m_imageBackground.EnableSprite(m_spriteDoneBackground, false);
    }

    private void setGetButton(bool enable)
    {
        m_buttonGet.gameObject.SetActive(enable);
    }

    private void setGoButton(bool enable)
    {
        m_buttonGo.gameObject.SetActive(enable);
    }

    private void setRewards(int rewardId)
    {
        // A reward id missing from the package table makes the dictionary indexer throw
        // KeyNotFoundException.
        PackageTableData data = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];

        // Slots up to the package's target count are filled, and any further slots are cleared and
        // hidden. With three slots and two targets, slot index 2 is hidden.
        for (int i = 0; i < m_objectRewards.Count; ++i)
        {
            if (i < data.packageTableTargetList.Count)
            {
                RewardType type = (RewardType)data.packageTableTargetList[i].target;

                if (RewardType.kItem == type)
                {
                    int itemId = 0;

                    // The item id is read from the option text. If it does not parse, the slot
                    // keeps its old image and text but is still shown.
                    if (int.TryParse(data.packageTableTargetList[i].option, out itemId) == true)
                    {
                        ItemData itemData = UserItemBag.GetItemData(itemId);
                        m_imageRewards[i].EnableSprite(CommonDCUILogic.GetItemResourcePath(itemData.resource), true, 0.5f);
                        m_textRewards[i].text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(itemData.name);
                    }
                }
                else
                {
                    // Every non-item target is treated as a currency, and the target value also
                    // selects the sprite. The n0 format adds group separators, for example 12500
                    // as 12,500 in an English culture.
                    m_imageRewards[i].EnableSprite(CommonDCUILogic.GetCurrencySprite((uint)data.packageTableTargetList[i].target), true);
                    m_textRewards[i].text = data.packageTableTargetList[i].count.ToString("n0");
                }

                m_objectRewards[i].SetActive(true);
            }
            else
            {
                m_imageRewards[i].DisableSprite();
                m_textRewards[i].text = string.Empty;
                m_objectRewards[i].SetActive(false);
            }
        }
    }

    private void setGoNowButton(int shortcut)
    {
        // Only builds the callback. The shortcut is captured here and decoded when go is clicked.
        m_goButtonClicked = () =>
        {
            // The hundreds part selects the action, and only 1, which opens a UI, is handled. For
            // example, 105 gives action 1 and UIType 5; any other action value does nothing.
            int code1 = shortcut / 100;

            if (code1 == 1)
            {
                UIType uiType = (UIType)(shortcut % 100);

                // These five UI types are never opened from a shortcut.
                if (uiType != UIType.kGuild &&
                    uiType != UIType.kRank &&
                    uiType != UIType.kFriend &&
                    uiType != UIType.kCave &&
                    uiType != UIType.kCraftItem)
                {
                    TMonoSingleton<UIManager>.Instance.Open(uiType, 0, false);
                }
            }
        };
    }

    private void setGetRewardButton(uint missionId)
    {
        m_getButtonClicked = () =>
        {
            // The effect starts before the manager replies and is not undone on an error; the
            // popup only reports the error.
            this.playClearEffect();

            TMonoSingleton<MissionManager>.Instance.MissionCleared(missionId, (string error) =>
            {
                if (string.IsNullOrEmpty(error) == false)
                {
                    // The popup text embeds the error string returned by the manager.
                    TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("미션 완료 실패 \n[ {0} ]", error));
                }
            });
        };
    }

    public void OnClickGetButton()
    {
        // Ignored until SetMissionInfo has taken the progress branch at least once.
        if (m_getButtonClicked != null)
            m_getButtonClicked();
    }

    public void OnClickGoButton()
    {
        if (m_goButtonClicked != null)
            m_goButtonClicked();
    }
}
