/*
 * Abstract base for on-screen notifications: subclasses build their UI under a given parent in
 * Display and generateComponent.
 */
using UnityEngine;

public  abstract class DCNotification {
    public bool IsDisplaying {
        get {
            return m_isDisplaying;
        }

        set {
            m_isDisplaying = false;
        }
    }
    protected bool m_isDisplaying;

    public abstract void Display ( Transform uiParent );

    protected abstract void generateComponent( Transform parent );
}
