/*
 * Persistent pool of description message slots. AddMessage reuses the slot whose animation has
 * progressed furthest and plays a sound with each message.
 */
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library;

public class UIDescriptionText : TMonoSingleton<UIDescriptionText>
{
    [SerializeField]
    private List<UIDescriptionTextComponent> m_textList;

    public override void Initialize()
    {
        // The parent object is kept alive across scene loads, so the whole message canvas survives
        // scene changes.
        DontDestroyOnLoad(transform.parent.gameObject);

        for (int i = 0; i < m_textList.Count; i++)
        {
            m_textList[i].Initialize();
        }
    }

    public override void Destroy()
    {

    }

    public void ResetFontFiles()
    {
        for (int i = 0; i < m_textList.Count; i++)
        {
            m_textList[i].ResetFontFiles();
        }
    }

    public void DisplayMessageTheLocalServerCouldNotBeThisFunction()
    {
        AddMessage("Local server mode can't use this function.");
    }

    public void AddMessage(string message)
    {
        getNextFreeText().Play(message);
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(CommonAudioClip.bt_activeSkill));
    }

    /// <summary>
    /// Picks the slot with the highest normalized playback time, which is the one furthest through
    /// its animation. If every slot reports 0, slot 0 is reused.
    /// </summary>
    private UIDescriptionTextComponent getNextFreeText()
    {
        float playbackTime = 0;
        int freeTextIndex = 0;

        for (int i = 0; i < m_textList.Count; i++)
        {
            if(playbackTime < m_textList[i].getPlaybackTime())
            {
                playbackTime = m_textList[i].getPlaybackTime();
                freeTextIndex = i;
            }
        }

        return m_textList[freeTextIndex];
    }
}
