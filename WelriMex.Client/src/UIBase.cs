/*
 * Base class for UI panels that subclasses finish by supplying setup, teardown, open and close.
 * Display raises a panel to the top of its siblings and activates it, while Hide deactivates it.
 * OnBackPressed closes a panel only when it is active. ClosedEvent is static, so a single
 * subscriber list serves every subclass.
 */
using UnityEngine;
using WelriMex.Logic;

public abstract class UIBase : MonoBehaviour, IUI
{
    public static event System.Action ClosedEvent;

    protected bool m_isInitialized = false;

    public abstract void Initialize();
    public abstract void Dispose();

    public abstract void Open();

    public abstract void Close();

    protected void checkInitialize()
    {
        if (false == m_isInitialized)
            Initialize();
    }

    protected void SendClosedEvent()
    {
        if (null != ClosedEvent)
            ClosedEvent();
    }

    public virtual void Display(int type = 0)
    {
        // Moving the panel to the last sibling index makes it draw above the other children of its
        // parent.
        transform.SetSiblingIndex(transform.parent.childCount - 1);
        if (false == IsActive())
            gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        if (IsActive())
            gameObject.SetActive(false);
    }

    public virtual bool IsActive()
    {
        return gameObject.activeSelf;
    }

    /// <summary>
    /// Returns true when the back press was consumed by closing an active panel, and false when the
    /// panel was already hidden.
    /// </summary>
    public virtual bool OnBackPressed()
    {
        if(IsActive())
        {
            Close();
            return true;
        }

        return false;
    }

    public abstract UIType GetUIType();
}
