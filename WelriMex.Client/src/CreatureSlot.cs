/*
 * Base for a HUD slot bound to one creature. SetCharacter subscribes to the creature's HP, death
 * and revival events, which update two sliders and hide or show the slot. The main bar jumps to
 * the new fraction while a second bar drains behind it in a coroutine. Move and PlayMoveAnimation
 * slide the slot horizontally, the latter with a small overshoot.
 */
using System.Collections;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public abstract class CreatureSlot : MonoBehaviour
{
    [SerializeField] protected Image m_faceImage;
    [SerializeField] protected Image[] m_disableSlotImages;
    [SerializeField] protected Slider m_healthBar;
    [SerializeField] protected Slider m_healthBarAnimation;

    protected Creature m_creature;
    protected bool isEnemy;

    private RectTransform m_rect;
    /// <summary>
    /// Caches the RectTransform on first use.
    /// </summary>
    protected RectTransform rect
    {
        get
        {
            if(null == m_rect)
                m_rect = GetComponent<RectTransform>();

            return m_rect;
        }
    }

    public virtual void SetCharacter(Creature creature)
    {
        m_creature = creature;

        if(creature != null)
        {
            // Handlers are added on every call, so binding the same creature twice subscribes
            // twice; a null creature leaves the slot unbound.
            m_creature.HPChanged += updateHealthBarEvent;
            m_creature.Died += dieEvent;
            m_creature.Revived += revivedEvent;

            // Any creature that is not a Character counts as an enemy.
            isEnemy = !(creature is Character);

            setAttackType(creature.Type);

            DieCreature(false);
        }
    }

    protected virtual void setFaceImage(Sprite sprite, bool useNativeSize = true)
    {
        if (null == m_faceImage)
            return;

        m_faceImage.EnableSprite(sprite, useNativeSize);
        // A null sprite hides the image.
        m_faceImage.enabled = null != sprite;
    }

    public void DisableFaceImage()
    {
        m_faceImage.DisableSprite();
    }

    protected virtual void setAttackType(int type)
    {
    }

    private void revivedEvent()
    {
        DieCreature(false);
    }

    private void dieEvent()
    {
        DieCreature(true);
    }

    public void DieCreature(bool die)
    {
        Display(!die);
    }

    private void updateHealthBarEvent(float currentHP)
    {
        UpdateHealthBar(currentHP, m_creature.MaxHp);
    }

    public virtual void UpdateHealthBar(float current, float max)
    {
        float percent = current / max;
        m_healthBar.value = percent;

        // The trailing bar only drains downward, so at full health it is snapped to full here.
        if (1.0f == percent)
            m_healthBarAnimation.value = 1.0f;

        StopCoroutine("HealthBarAnimation");

        // Unity cannot start a coroutine on an inactive object, so a hidden slot just keeps the
        // new main bar value.
        if (gameObject.activeInHierarchy)
            StartCoroutine("HealthBarAnimation");
    }

    private void OnDisable()
    {
        StopCoroutine("HealthBarAnimation");
    }

    protected virtual IEnumerator HealthBarAnimation()
    {
        float margin = m_healthBarAnimation.value - m_healthBar.value;

        while(margin > 0)
        {
            // The drain rate is the remaining gap per second, but never below 0.2. A gap of 0.5
            // starts at 0.5 per second and slows to 0.2 as the gap shrinks.
            m_healthBarAnimation.value -= Mathf.Clamp(margin, 0.2f, margin) * Time.deltaTime;
            margin = m_healthBarAnimation.value - m_healthBar.value;
            yield return null;
        }
    }

    public virtual void Reset()
    {
    }

    public void Display(bool display)
    {   
        // Without a bound creature the slot is always hidden; when shown, it reads the current HP.
        display = display && m_creature != null;
        gameObject.SetActive(display);

        if(display)
            UpdateHealthBar(m_creature.Hp, m_creature.MaxHp);
    }

    public void Move(float x)
    {
        rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);
    }

    public virtual void PlayMoveAnimation(float x, float speed = 1.0f)
    {
        // Skipped when the slot itself is inactive.
        if(gameObject.activeSelf)
            StartCoroutine(moveAnimation(x, speed));
    }

    private IEnumerator moveAnimation(float x, float speed)
    {
        float distance = x - rect.anchoredPosition.x;
        float xPositionOffset = 0.1f;

        bool minusDistance = distance < 0;

        // The overshoot target lies 10% of the travel distance beyond x, e.g. moving from 0 to 100 gives 110;
        // the slot then eases back to x.
        float extraXPoint = x + distance * xPositionOffset;

        // Phase one moves distance * speed per second toward the overshoot point and clamps there.
        // A zero distance skips both phases.
        while (minusDistance ? extraXPoint < rect.anchoredPosition.x : extraXPoint > rect.anchoredPosition.x)
        {
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x + distance * Time.deltaTime * speed, rect.anchoredPosition.y);

            if (minusDistance ? extraXPoint > rect.anchoredPosition.x : extraXPoint < rect.anchoredPosition.x)
                rect.anchoredPosition = new Vector2(extraXPoint, rect.anchoredPosition.y);

            yield return null;
        }

        // Phase two comes back at the same rate and stops exactly at x, for example going from 110
        // back to 100.
        while (minusDistance ? x > rect.anchoredPosition.x : x < rect.anchoredPosition.x)
        {
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x - distance * Time.deltaTime * speed, rect.anchoredPosition.y);

            if (minusDistance ? x < rect.anchoredPosition.x : x > rect.anchoredPosition.x)
                rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);

            yield return null;
        }
    }
}
