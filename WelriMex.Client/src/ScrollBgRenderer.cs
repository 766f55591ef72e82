using System;

/// <summary>
/// The dungeon's background: which chapter's set it shows, grey or faded, with the fever effect,
/// and whether it scrolls while the party runs.
/// </summary>
public class ScrollBgRenderer : IDisposable
{
    private int m_bgSetId;
    private bool m_isScrolling;
    private bool m_isGrey;
    private bool m_isFeverEffect;
    private bool m_isCleared;

    public void SetBgSetTexture(int bgSetId)
    {
        m_bgSetId = bgSetId;
        m_isGrey = false;
    }

    public void SetBgGreyTexture(bool greyMode)
    {
        m_isGrey = greyMode;
    }

    public void DisplayFeverBackgroundEffect(bool display)
    {
        m_isFeverEffect = display;
    }

    /// <summary>
    /// True fades the background out behind a result screen.
    /// </summary>
    public void SetAlpha(bool clear)
    {
        m_isCleared = clear;
    }

    public void Start()
    {
        m_isScrolling = true;
    }

    public void Stop()
    {
        m_isScrolling = false;
    }

    public void Dispose()
    {
        m_isScrolling = false;
    }
}
