using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// Guild screen: the guild's own view for members, or the found/search/requests view for players
/// outside a guild. The screen type is the tab of whichever view shows.
/// </summary>
public class UIGuild : UIBase
{
    [SerializeField]
    UIGuildMainView m_mainView;

    [SerializeField]
    UIGuildNotYetJoinedGuild m_notYetJoinedGuildView;

    bool m_isGuildMember;

    public override void Initialize()
    {
        m_mainView.Initialize();
        m_notYetJoinedGuildView.Initialize();

        m_isInitialized = true;
    }

    public override void Dispose()
    {
        m_mainView.Dispose();
        m_notYetJoinedGuildView.Dispose();
    }

    public override void Open()
    {
        checkInitialize();

        gameObject.SetActive(true);
    }

    public override void Display(int type = 0)
    {
        base.Display(type);

        Refresh(type);
    }

    public override void Close()
    {
        gameObject.SetActive(false);

        SendClosedEvent();
    }

    public override bool OnBackPressed()
    {
        if (m_isGuildMember ? m_mainView.OnBackPressed() : m_notYetJoinedGuildView.OnBackPressed())
        {
            return true;
        }

        return base.OnBackPressed();
    }

    public override UIType GetUIType()
    {
        return UIType.kGuild;
    }

    public UIGuildMainView GetMainView()
    {
        return m_mainView;
    }

    public void SaveUserIsGuildMember(bool isGuildMember)
    {
        m_isGuildMember = isGuildMember;
    }

    /// <summary>
    /// Shows the view that fits the player's guild as SocialManager now knows it, on the given tab.
    /// </summary>
    public void Refresh(int screenType = 0)
    {
        SaveUserIsGuildMember(TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null);

        if (m_isGuildMember)
        {
            m_notYetJoinedGuildView.Display(false);
            m_mainView.Display(true, true, screenType);
        }
        else
        {
            m_mainView.Display(false);
            m_notYetJoinedGuildView.Display(true, true, screenType);
        }
    }
}
