/*
 * Fills the chapter-clear popup from the story tables. It shows the cleared chapter's number and
 * level label, then up to two lines naming what the clear opens next. Chapter ids hold the level
 * in the hundreds digit and the chapter number in the last two digits, so each label comes from
 * arithmetic on the id plus a string-bag lookup. Each visible text has a shadow twin that gets the
 * same words, without the color tag the main text may carry. The OK button forwards the Ok index
 * to the popup base.
 */
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIChapterClearPopup : UIPopupBase {
    [SerializeField] private Text m_textChapter;
    [SerializeField] private Text m_textChapterShadow;
    
    [SerializeField] private Text m_textLevel;
    [SerializeField] private Text m_textLevelShadow;
    
    [SerializeField] private Text m_textOpenChapter1;
    [SerializeField] private Text m_textOpenChapter1Shadow;
    
    [SerializeField] private Text m_textOpenChapter2;
    [SerializeField] private Text m_textOpenChapter2Shadow;
    
    public void DrawPopup(int currentClearedChapter) {
        var battelDataDict = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict;
        var battleStoryData = battelDataDict[currentClearedChapter];
        // 현재 진행도 타이틀.
        string chapterText = string.Format("{0} {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_chapter"),
            currentClearedChapter % 100);
        m_textChapter.text = chapterText;
        m_textChapterShadow.text = chapterText;
        
        // The hundreds digit picks the level string. For id 1205, 1205 % 1000 = 205 and 205 / 100
        // = 2, so the key is static_storydungeonlevel_3, while the title above shows 1205 % 100 =
        // 5.
        int storyCount = (currentClearedChapter % 1000) / 100;
        string level = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("static_storydungeonlevel_{0}", storyCount + 1));
        m_textLevel.text = level;
        m_textLevelShadow.text = level;

        bool continueScenario = false;
        // The next chapter at the same level is id + 1. It fills the first open line only when the
        // story table holds that id.
        int nextChapterId = currentClearedChapter + 1;
        if (TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict.ContainsKey(nextChapterId)) {
            int nextStoryCount = (nextChapterId % 1000) / 100;
            string nextLevel = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("static_storydungeonlevel_{0}", nextStoryCount + 1));
            var chapterName = string.Format("{0} - <color=#FFFFFF>{1}</color>", nextLevel,
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(battelDataDict[nextChapterId].chapter_name));
            var chapterNameForShadow = string.Format("{0} - {1}", nextLevel,
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(battelDataDict[nextChapterId].chapter_name));
            setDescription(m_textOpenChapter1, m_textOpenChapter1Shadow, chapterName, chapterNameForShadow);
            continueScenario = true;
        }
        // Only a clear at level 0 (hundreds digit 0) announces the next level, at id + 100, e.g.
        // 10 gives 110, labelled with static_storydungeonlevel_2. It takes the second line when
        // the first already holds the next chapter, otherwise the first. If neither branch runs,
        // the open-chapter texts keep their earlier content.
        if (storyCount == 0) {
            int nextEpisodeChapterId = currentClearedChapter + 100;
            var nextEpisode = string.Format("{0} - <color=#FFFFFF>{1}</color>",
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_storydungeonlevel_2"),
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(battelDataDict[nextEpisodeChapterId].chapter_name));
            var nextEpisodeForShadow = string.Format("{0} - {1}",
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_storydungeonlevel_2"),
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(battelDataDict[nextEpisodeChapterId].chapter_name));
            if (continueScenario) {
                setDescription(m_textOpenChapter2, m_textOpenChapter2Shadow, nextEpisode, nextEpisodeForShadow);
            } else {
                setDescription(m_textOpenChapter1, m_textOpenChapter1Shadow, nextEpisode, nextEpisodeForShadow);
            }
        }

        // Clearing id 10 while episode 2 is live writes the episode name into the second line,
        // replacing anything the branch above put there.
        if (currentClearedChapter == 10 && TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[2].live == WelriMex.Presentation.Constant.ON) {
            var openEpisodeMessage = string.Format("<color=#FFFFFF>{0}</color>",
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[2].episode_name));
            setDescription(m_textOpenChapter2, m_textOpenChapter2Shadow, openEpisodeMessage, openEpisodeMessage);
        }
    }

    /// <summary>
    /// Main text and shadow are set separately so the main one can carry a white color tag that the
    /// shadow lacks.
    /// </summary>
    private void setDescription(Text text, Text textForShadow, string message, string messageForShadow) {
        text.text = message;
        textForShadow.text = messageForShadow;
    }
    
    public void OkayButtonClicked() {
        buttonClickEvent(UIButtonEventIndex.Ok);
    }
}
