/*
 * Plays the reveal animation for one drawn monster card: SetMonsterCard looks the card's data up
 * by id, sets portrait and grade icon, restarts the start state and shows the object, and
 * AnimationDone forwards to the callback given through SetAnimationDoneEvent.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardGachaEffect : MonoBehaviour {
    [SerializeField]
    Image m_imageMonsterCardPortrait;
    [SerializeField]
    Image m_imageMonsterCardGradeIcon;
    [SerializeField]
    List<Sprite> m_spriteListGradeIcon;
    [SerializeField]
    Animator m_animator;
    [SerializeField]
    string m_startAnimationStateName;

    Action m_animationDone;

    public void SetMonsterCard(MonsterCardInfo monsterCardInfo) {
        // The indexer throws if the card's dataId has no entry in the monster card data table.
        MonsterCardData monsterCardData = TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)monsterCardInfo.dataId];

        setMonsterCardPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCardData.portrait, monsterCardData.portraitassetname));
        setMonsterCardGradeIcon((int)monsterCardInfo.grade);

        // Layer 0 from normalized time 0 restarts the state even if the animator was already in
        // it.
        m_animator.Play(m_startAnimationStateName, 0, 0.0f);

        gameObject.SetActive(true);
    }

    void setMonsterCardPortrait(Sprite sprite) {
        m_imageMonsterCardPortrait.EnableSprite(sprite);
    }

    void setMonsterCardGradeIcon(int grade) {
        // Grades are 1-based: grade 1 uses the first sprite.
        m_imageMonsterCardGradeIcon.EnableSprite(m_spriteListGradeIcon[grade - 1], true);
    }

    public void SetAnimationDoneEvent(Action animationDone) {
        m_animationDone = animationDone;
    }

    public void AnimationDone() {
        if(m_animationDone != null) {
            m_animationDone();
        }
    }
}
