/// <summary>
/// ダンジョンアイコンクラス.
/// </summary>
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one stage icon on a dungeon map: a number label, a sprite for normal, middle-boss or boss
/// stages, a clear flag and a trail of dot images. Initialize caches the child objects, a SetView
/// overload sets the look, and PlayFlagAnimation or PlayOpenStageAnimation then runs the effects
/// that the StageData SetView overload armed.
/// </summary>
public class UIDungeonIcon : MonoBehaviour
{
    /// <summary>
    /// Cached by Initialize. SetPosition and GetRectTransform use it, and it stays null until
    /// Initialize runs.
    /// </summary>
    RectTransform m_rect;

    /// <summary>
    /// Found by a child name with a 1-based suffix, so index 0 looks up "Image Boss Dungeon
    /// Background 1".
    /// </summary>
    GameObject m_objectStageButton;

    Image m_imageIcon;

    Image m_imageFlag;

    Text m_textStageNumber;

    /// <summary>
    /// Stays null when the optional "Image Flag Anime" child does not exist.
    /// </summary>
    GameObject m_objectFlagAnimation;

    /// <summary>
    /// ボス時のスプライト.
    /// </summary>
    [SerializeField]
    Sprite m_spriteBossMode;

    /// <summary>
    /// 中ボス時のスプライト.
    /// </summary>
    [SerializeField]
    Sprite m_spriteMiddleBossMode;

    /// <summary>
    /// 通常時のスプライト.
    /// </summary>
    [SerializeField]
    Sprite m_spriteNormalBossMode;

    /// <summary>
    /// グレーカラーのマテリアル.
    /// </summary>
    [SerializeField]
    Material m_materialGrayColor;

    /// <summary>
    /// 白色のマテリアル.
    /// </summary>
    [SerializeField]
    Material m_materialWhiteColor;

    /// <summary>
    /// ボスのモンスターアイコン.
    /// </summary>
    [SerializeField]
    Image m_imageBossPortrait;

    /// <summary>
    /// 点
    /// </summary>
    [SerializeField]
    Sprite m_spriteEnableDot;
    /// <summary>
    /// Sprite that setDotEnabled(false) puts on every dot.
    /// </summary>
    [SerializeField]
    Sprite m_spriteDisableDot;
    /// <summary>
    /// Assigned in the inspector. setDotEnabled, SetPosition and openStageAnimationRoutine all walk
    /// this same list by index.
    /// </summary>
    [SerializeField]
    List<Image> m_dotImageList;

    /// <summary>
    /// 有効.
    /// </summary>
    bool m_isEnable;

    /// <summary>
    /// アニメーションするかどうか.
    /// </summary>
    [SerializeField]
    bool m_useAniamtion = true;

    /// <summary>
    /// 初回演出.
    /// </summary>
    bool m_isPlayFlagAnimation;

    /// <summary>
    /// 次のステージ開放演出.
    /// </summary>
    bool m_isPlayOpenStageAnimation;

    /// <summary>
    /// 有効かどうか.
    /// </summary>
    public bool IsEnable
    {
        // The two stage-data SetView overloads set this to true, and DisableView and ClearView set
        // it to false. SetView(int, bool, bool) leaves it unchanged.
        get { return m_isEnable; }
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="index">ステージインデックス.</param>
    public void Initialize(int index)
    {
        // Must run before any SetView, SetPosition or DisableView call, because those use the
        // cached fields.
        cachingComponent(index);
    }

    /// <summary>
    /// コンポーネントをキャッシュ.
    /// </summary>
    void cachingComponent(int index)
    {
        m_rect = GetComponent<RectTransform>();
        m_objectStageButton = transform.FindChild($"Image Boss Dungeon Background {index + 1}").gameObject;
        m_textStageNumber = transform.FindChild($"Text Dungeon Icon Number {index + 1}").GetComponent<Text>();
        // The border icon and the flag are looked up under the stage button object, not under this
        // transform.
        m_imageIcon = m_objectStageButton.transform.FindChild("Image Boss Dungeon Background Border").GetComponent<Image>();
        m_imageFlag = m_objectStageButton.transform.FindChild("Image Flag Boss").GetComponent<Image>();
        // The flag animation child is optional; flagAnimationRoutine skips it when it was not
        // found.
        Transform transformFlagAnimation = m_objectStageButton.transform.FindChild("Image Flag Anime");
        if (null != transformFlagAnimation)
        {
            m_objectFlagAnimation = transformFlagAnimation.gameObject;
        }
    }

    /// <summary>
    /// RectTransform取得.
    /// </summary>
    /// <returns></returns>
    public RectTransform GetRectTransform()
    {
        // Returns null until Initialize has run.
        return m_rect;
    }

    /// <summary>
    /// ドットリスト取得.
    /// </summary>
    /// <returns></returns>
    public List<Image> GetDotImageList()
    {
        // Returns the inspector list itself, not a copy, so changes made by the caller affect this
        // icon.
        return m_dotImageList;
    }

    /// <summary>
    /// 表示.
    /// </summary>
    public void SetView(DayOfWeekStageData stageData,int number , bool isBossMode, bool isMiddleBossMode, bool isCleared)
    {
        // オンスタンド.
        gameObject.SetActive(true);

        // 大ボスか中ボスの場合.
        m_textStageNumber.text = ( isBossMode || isMiddleBossMode ) ? string.Empty : number.ToString();

        // 白色マテリアル.
        m_imageIcon.material = m_materialWhiteColor;

        // 初回クリアを表示.
        m_imageFlag.enabled = (!isBossMode && isCleared);

        // ボスアイコン.
        if (isBossMode)
        {
            // The dictionary indexer throws KeyNotFoundException when view_boss is not a key in
            // MonsterDataDict.
            var monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[stageData.view_boss];
            // The portrait is set only in boss mode. In other modes m_imageBossPortrait keeps
            // whatever it showed before.
            m_imageBossPortrait.EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(monsterData.portrait, monsterData.portraitassetname), false);
        }

        // 点を表示.
        setDotEnabled(true);

        // モードの設定.
        setMode(isBossMode, isMiddleBossMode);

        // 有効かどうか.
        m_isEnable = true;
    }

    /// <summary>
    /// 表示.
    /// </summary>
    public void SetView(StageData stageData, int chapterNumber , int number , bool isBossMode , bool isMiddleBossMode , bool isCleared)
    {
        // オンスタンド.
        gameObject.SetActive(true);

        // 大ボスか中ボスの場合.
        m_textStageNumber.text = (isBossMode||isMiddleBossMode) ? string.Empty : number.ToString();

        // 白色マテリアル.
        m_imageIcon.material = m_materialWhiteColor;

        // ボスアイコン.
        if (isBossMode)
        {
            // Same lookup as the day-of-week overload. It throws if view_boss has no monster data.
            var monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[stageData.view_boss];
            m_imageBossPortrait.EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(monsterData.portrait, monsterData.portraitassetname), false);
        }

        // モードの設定.
        setMode(isBossMode, isMiddleBossMode);

        // 有効かどうか.
        m_isEnable = true;

        // 各種フラグリセット.
        m_isPlayFlagAnimation = false;
        // Both flags are cleared first so that an earlier call cannot leave an animation armed.
        // For example, if ClearFirstNormalDungeon is (2, 5) and chapterNumber is 2, icon 5 arms
        // the flag animation, icon 6 turns gray and arms the open-stage animation, and every other
        // icon displays normally.
        m_isPlayOpenStageAnimation = false;

        // アニメーションを利用しないか.
        if (false == m_useAniamtion)
        {
            // そのまま表示.
            setDotEnabled(true);
            // A boss stage never shows the clear flag, even when it has been cleared.
            m_imageFlag.enabled = (!isBossMode && isCleared);
        }
        else
        {
            // 初回の通常ダンジョンのクリアデータがあるかどうか.
            if (null != TMonoSingleton<DungeonManager>.Instance.ClearFirstNormalDungeon &&
                TMonoSingleton<DungeonManager>.Instance.ClearFirstNormalDungeon.Item1 == chapterNumber)
            {
                // 初回クリアフラグのpositionと一緒.
                if (TMonoSingleton<DungeonManager>.Instance.ClearFirstNormalDungeon.Item2 == number)
                {
                    // 表示.
                    setDotEnabled(true);

                    // 初回フラグのみ非表示(以降フラグ演出後に表示).
                    m_imageFlag.enabled = false;

                    // 開放演出フラグ.
                    m_isPlayFlagAnimation = true;
                }
                else
                {
                    // 初回クリアポジションの次のステージかどうか.
                    if (TMonoSingleton<DungeonManager>.Instance.ClearFirstNormalDungeon.Item2 + 1 == number)
                    {
                        // 灰色.
                        m_imageIcon.material = m_materialGrayColor;

                        // 点も灰色(以降オープンステージ演出後に表示).
                        setDotEnabled(false);

                        // フラグはそのまま非表示.
                        m_imageFlag.enabled = false;

                        // ステージ開放演出.
                        m_isPlayOpenStageAnimation = true;
                    }
                    else
                    {
                        // 点を表示.
                        setDotEnabled(true);
                        // Stages in the first-cleared chapter other than the cleared stage and the
                        // one after it get the normal display.
                        m_imageFlag.enabled = (!isBossMode && isCleared);
                    }
                }
            }
            else
            {
                // そのまま表示.
                setDotEnabled(true);
                // There is no first-clear record for this chapter, so the icon shows its final
                // state at once.
                m_imageFlag.enabled = (!isBossMode && isCleared);
            }
        }
    }

    /// <summary>
    /// 表示.
    /// </summary>
    public void SetView(int number, bool isCleared, bool isTry)
    {
        // オンスタンド.
        gameObject.SetActive(true);

        // ステージ番号.
        m_textStageNumber.text = number.ToString(); ;

        // マテリアルを返る.
        m_imageIcon.material = isTry ? m_materialWhiteColor : m_materialGrayColor;

        // クリアした場合.
        m_imageFlag.enabled = isCleared;
        // Lights the dots only when the stage is cleared. isTry chooses white or gray, and this
        // overload does not change the mode sprite, the boss portrait or IsEnable.
        setDotEnabled(isCleared);
    }

    /// <summary>
    /// 無効化.
    /// </summary>
    public void DisableView()
    {
        // Keeps the object active but shows it as locked: gray icon, no flag and disabled dots.
        m_imageFlag.enabled = false;
        m_imageIcon.material = m_materialGrayColor;
        setDotEnabled(false);
        m_isEnable = false;
    }

    /// <summary>
    /// クリア.
    /// </summary>
    public void ClearView()
    {
        // Hides the whole icon, unlike DisableView, which leaves it visible but gray.
        gameObject.SetActive(false);
        m_isEnable = false;
    }

    /// <summary>
    /// 点を有効化.
    /// </summary>
    void setDotEnabled(bool enable)
    {
        // Puts the same enabled or disabled sprite on every dot in the list.
        for(int i = 0; i < m_dotImageList.Count; ++i)
        {
            m_dotImageList[i].EnableSprite(enable ? (m_spriteEnableDot) : (m_spriteDisableDot), false);
        }
    }

    /// <summary>
    /// モード.
    /// </summary>
    void setMode(bool isBossMode, bool isMiddleBossMode)
    {
        // Boss mode takes precedence when both isBossMode and isMiddleBossMode are true.
        if (isBossMode)
        {
            m_imageIcon.EnableSprite(m_spriteBossMode, true);
        }
        else if (isMiddleBossMode)
        {
            m_imageIcon.EnableSprite(m_spriteMiddleBossMode, true);
        }
        else
        {
            m_imageIcon.EnableSprite(m_spriteNormalBossMode,true);
        }
    }

    /// <summary>
    /// ポジションの設定.
    /// </summary>
    public void SetPosition(StagePositionData stagePositionData)
    {
        // アイコン移動.
        m_rect.anchoredPosition = new Vector2(stagePositionData.position.Item1,stagePositionData.position.Item2);

        // ドット移動.
        for(int i = 0; i < m_dotImageList.Count; ++i)
        {
            // Dots beyond the number of position entries are hidden. With 4 dot images and 2
            // entries, dots 0 and 1 are moved and shown, and dots 2 and 3 are disabled.
            if(i < stagePositionData.dots.Count)
            {
                m_dotImageList[i].rectTransform.anchoredPosition = new Vector2(stagePositionData.dots[i].position.Item1 , stagePositionData.dots[i].position.Item2);
                m_dotImageList[i].enabled = true;
            }
            else
            {
                m_dotImageList[i].enabled = false;
            }
        }
    }

    /// <summary>
    /// フラグアニメーション.
    /// </summary>
    public void PlayFlagAnimation()
    {
        // One-shot. The flag is cleared before the coroutine starts, so repeated calls start only
        // one animation until SetView arms it again.
        if (m_isPlayFlagAnimation)
        {
            m_isPlayFlagAnimation = false;

            StartCoroutine(flagAnimationRoutine());
        }
    }

    /// <summary>
    /// フラグアニメーションの処理コルーチン.
    /// </summary>
    /// <returns></returns>
    IEnumerator flagAnimationRoutine()
    {
        // 待ち時間.
        yield return new WaitForSeconds(0.2f);

        // アニメーションオブジェクトオンにしてアニメーション再生.
        if (null != m_objectFlagAnimation)
        {
            // The flag image is enabled about 0.4 s after the call: 0.2 s before this activation
            // and 0.2 s after it.
            m_objectFlagAnimation.SetActive(true);
        }

        // アニメーション完了まで待つ.
        yield return new WaitForSeconds(0.2f);

        // クリアフラグオン.
        m_imageFlag.enabled = true;
    }

    /// <summary>
    /// 次のステージを開放するアニメーション.
    /// </summary>
    public void PlayOpenStageAnimation()
    {
        if (m_isPlayOpenStageAnimation)
        {
            // One-shot in the same way as PlayFlagAnimation.
            m_isPlayOpenStageAnimation = false;

            StartCoroutine(openStageAnimationRoutine());
        }
    }

    /// <summary>
    /// 次のステージを開放するアニメーションコルーチン.
    /// </summary>
    /// <returns></returns>
    IEnumerator openStageAnimationRoutine()
    {
        // 点を遅延で再表示.
        var WaitEnableDlayOfDots = new WaitForSeconds(0.1f);
        // Walks from the last dot to the first and lights each dot whose GameObject is active, one
        // every 0.1 s. The check uses activeSelf, not the Image.enabled flag that SetPosition
        // sets. With 3 active dots, the icon turns white after about 0.4 s.
        for (int i = m_dotImageList.Count - 1; i >= 0; i--)
        {
            // アクティブのみの処理.
            if (m_dotImageList[i].gameObject.activeSelf)
            {
                yield return WaitEnableDlayOfDots;
                m_dotImageList[i].EnableSprite(m_spriteEnableDot, false);
            }
        }
        // One more 0.1 s pause, then the icon switches from the gray material back to white.
        yield return WaitEnableDlayOfDots;

        // 白のマテリアルでアイコン表示.
        m_imageIcon.material = m_materialWhiteColor;
    }
}
