/*
 * Thin wrapper that owns one ScrollBgRenderer and passes background texture, fever, grey and alpha
 * requests to it. isGray records which texture setter ran last. Dispose releases the background
 * renderer only once.
 */
using System;
using UnityEngine;
using PelbeLor.Library;

public class DungeonRenderer : IDisposable
{
    #region Functions.
    public DungeonRenderer() {
        m_bgRenderer = new ScrollBgRenderer();
        m_isDisposed = false;
        isGray = false;
    } // end constructor

    public void Dispose() {
        if (m_isDisposed) {
            return;
        }

        m_bgRenderer.Dispose();

        m_isDisposed = true;
    } // end Dispose

    public void SetDungeonBg(int _dungeonId)
    {
        m_bgRenderer.SetBgSetTexture(_dungeonId);
        // A normal background texture always clears the grey flag.
        isGray = false;
    }

    public void SetDungeonGreyBg(bool greyMode) {
        m_bgRenderer.SetBgGreyTexture(greyMode);
        // isGray becomes true whichever value greyMode has, so it tracks the call and not the
        // argument.
        isGray = true;
    }

    public void DisplayFeverBackground(bool display)
    {
        m_bgRenderer.DisplayFeverBackgroundEffect(display);
        // Fever display also goes through the grey setter, so after any fever call isGray is true.
        SetDungeonGreyBg(display);
    }

    public void ClearDungeonBackground(bool display) {
        m_bgRenderer.SetAlpha(display);
    }

    public ScrollBgRenderer GetBgRenderer() {
        return m_bgRenderer;
    }
    #endregion

    #region Members.
    private ScrollBgRenderer m_bgRenderer;
    /// <summary>
    /// Guards Dispose so that m_bgRenderer is disposed only once.
    /// </summary>
    private bool m_isDisposed;

    public bool isGray;
    #endregion
} // end class
