/*
 * Runs the betting reward screen. SetReward gives every card the same gold and routes each card's
 * select callback to one shared handler. Display shows the view and plays three entry animations,
 * and the card buttons become clickable one second later. The first card selection disables all
 * buttons and shows the done button, whose handler clears the dungeon state and loads the main
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library;
using UnityEngine.UI;

public class UIBettingView : MonoBehaviour
{
    [SerializeField]
    List<UIBettingCard> m_bettingCards;

    [SerializeField]
    private List<Animator> m_parentAnimators;

    [SerializeField]
    private Text m_text;
    [SerializeField]
    private GameObject m_doneButtonObject;

    private BettingCardPack m_bettingCardPack;

    System.Action m_animationDone;

    public void SetReward(int gold)
    {
        for (int i = 0; i<m_bettingCards.Count; ++i)
        {
            m_bettingCards[i].SetRewardGold(gold);

            // The animation-done callback is an empty lambda, so only the select callback has an
            // effect from this view.
            m_bettingCards[i].SetSelectDoneEvent(disableAllBettingCardButtonEvent, g => { });            
        }
    }

    void disableAllBettingCardButtonEvent()
    {
        enableAllBettingCardButtonEvent(false);

        enableDescriptionText(false);

        m_doneButtonObject.SetActive(true);
    }

    void enableAllBettingCardButtonEvent(bool enable)
    {
        for (int i = 0; i < m_bettingCards.Count; ++i)
        {
            m_bettingCards[i].EnableButton(enable);
        }
    }

    public void Display(bool display)
    {   
        // Activation comes first because a coroutine cannot start on an inactive object, and
        // playAnimation starts one.
        gameObject.SetActive(display);

        if (display)
        {
            enableDescriptionText(false);

            playAnimation();
        }
    }

    private void playAnimation()
    {
        // Expects at least three parent animators, in left, center, right order.
        m_parentAnimators[0].Play("Enable_LeftCard");
        m_parentAnimators[1].Play("Enable_CenterCard");
        m_parentAnimators[2].Play("Enable_RightCard");

        // The coroutine is started by its name string, so this name must match the iterator
        // method.
        StartCoroutine("waitForAnimation");
    }

    IEnumerator waitForAnimation()
    {
        yield return new WaitForSeconds(1f);

        enableAllBettingCardButtonEvent(true);
    }

    void enableDescriptionText(bool enable)
    {
        m_text.enabled = enable;
    }

    public void OnClickDoneButton()
    {
        SystemManager.Instance.UseESCKey = false;

        DungeonManager.Instance.ClearDungeon();
        RendererManager.Instance.Clear();
        EffectManager.Instance.Clear();

        // The callback runs after the main scene loads; only the tower tutorial type also opens
        // the tower window.
        SceneManager.Instance.ChangeScene(SceneType.kMain, () =>
        {
            TutorialType type = TutorialManager.Instance.CheckMainTutorial();
            TutorialManager.Instance.DoTutorial(type, true);
            if (type == TutorialType.kGzipRightTower)
            {
                UITower tower = UIManager.Instance.Open(UIType.kTower) as UITower;
                tower.Selected(1);
            }
        }, null, false, SceneTransitionAnimationType.kCharacterLoading);
    }
}
