/*
 * Adds a required-level label whose visibility runs opposite to the button state. Disabling the
 * button reveals the level text and its shadow, and enabling hides them, each time after the base
 * look has been applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class RequireLevelPurchaseButton : PurchaseButton {
    [SerializeField]
    private Text m_requireLevel;
    [SerializeField]
    private Text m_requireLevel_shadow;

    public override void EnableButton() {
        base.EnableButton();
        disableRequireLevelText();
    }

    private void disableRequireLevelText() {
        m_requireLevel.enabled = false;
        m_requireLevel_shadow.enabled = false;
    }

    public void SetRequireLevel(int requireLevel) {
        m_requireLevel.text = requireLevel.ToString();
        m_requireLevel_shadow.text = requireLevel.ToString();
    }

    public override void DisableButton() {
        base.DisableButton();
        enableRequireLevelText();
    }

    private void enableRequireLevelText() {
        m_requireLevel.enabled = true;
        m_requireLevel_shadow.enabled = true;
    }
}
