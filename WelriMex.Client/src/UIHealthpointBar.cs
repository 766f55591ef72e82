/*
 * Pooled health bar that follows a creature and shows its health as a fraction of its maximum.
 * SetCreature marks the bar as in use and subscribes to HP changes. It also sizes and skins the
 * bar by creature type. Disabling the bar unsubscribes and returns it to the pool as reusable.
 */
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Logic;
using UnityEngine.UI;

public class UIHealthpointBar : MonoBehaviour, IObjectPool
{
    [SerializeField]
    private UIFollowObject m_followObject;

    [SerializeField]
    private Slider m_slider;

    [SerializeField]
    private Image m_sliderImage;

    private Creature m_creature;

    private bool m_isReuseable;

    public bool isReusable()
    {
        return m_isReuseable;
    }

    public void SetCreature(Creature creature)
    {
        m_isReuseable = false;
        m_creature = creature;
        // This subscription stays active until OnDisable removes it, so each SetCreature should be
        // matched by a disable before reuse.
        m_creature.HPChanged += ChangeHealthpoint;
        SetSlider(m_creature.Hp, m_creature.MaxHp);
        AdjustSliderSize(creature.GetInfo().type);
        setSliderImage(creature.GetInfo().type);
    }

    public void OnDisable()
    {
        m_isReuseable = true;
        if (m_creature != null)
        {
            m_creature.HPChanged -= ChangeHealthpoint;
        }
    }

    public void Follow(GameObject creatureObject)
    {
        // Follows continuously at a fixed offset of 0.6 units above the creature object.
        m_followObject.SetTarget(creatureObject, new Vector3(0f, 0.6f, 0f), true);
    }

    public void Stop()
    {
        m_followObject.Stop();
    }

    private void ChangeHealthpoint(float amount)
    {
        SetSlider(amount, m_creature.MaxHp);
    }

    public void SetSlider(float current, float max)
    {
        // Health 30 of a maximum of 120 gives a slider value of 0.25.
        m_slider.value = current / max;
    }

    private void AdjustSliderSize(CreatureType type)
    {
        RectTransform rectTransform = m_slider.GetComponent<RectTransform>();

        // Characters and unlisted types get 50, monsters get 90 and bosses get 250. Only the width
        // changes, and the height is kept.
        float barWidth = 50f;

        if(type == CreatureType.kCharacter)
        {
            barWidth = 50f; 
        }
        else if(type == CreatureType.kMonster)
        {
            barWidth = 90f;
        }
        else if (type == CreatureType.kBossMonster)
        {
            barWidth = 250f;
        }

        rectTransform.sizeDelta = new Vector2(barWidth, rectTransform.sizeDelta.y);
    }

    private void setSliderImage(CreatureType type)
    {
        // Characters use "guage_line" and every other type uses "guage_line2".
        string filePath = string.Format("guage_line{0}", (type == CreatureType.kCharacter) ? string.Empty : "2");
        m_sliderImage.EnableSprite(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(filePath), false);
    }
}
