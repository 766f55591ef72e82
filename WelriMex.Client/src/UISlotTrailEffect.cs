/*
 * Colours a slot image with a trail renderer and a child particle system. Initialize caches these
 * components and sorts the trail just above the image's canvas. EnableEffect shows the coloured
 * image with a short trail, and DisableEffect hides both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISlotTrailEffect : MonoBehaviour
{
    private TrailRenderer m_trailRenderer;
    private Image m_image;
    private ParticleSystem m_particle;

    public void Initialize()
    {
        cachingComponents();

        setDefaultTrailRendererLayer();
    }

    private void cachingComponents()
    {
        m_trailRenderer = GetComponent<TrailRenderer>();
        m_image = GetComponent<Image>();
        m_particle = GetComponentInChildren<ParticleSystem>();
    }

    private void setDefaultTrailRendererLayer()
    {
        m_trailRenderer.sortingLayerName = m_image.canvas.sortingLayerName;
        // Using the canvas's own layer with an order one higher draws the trail over that canvas.
        m_trailRenderer.sortingOrder = m_image.canvas.sortingOrder + 1;
    }

    public void EnableEffect(Color effectColor)
    {
        m_image.color = effectColor;
        // The trail lasts 0.1 seconds, and DisableEffect sets it to 0 as well as disabling the
        // renderer.
        m_trailRenderer.time = 0.1f;
        m_trailRenderer.enabled = true;        
    }

    public void DisplayParticleEffect()
    {
        m_particle.Play(true);
    }

    public void DisableEffect()
    {
        m_image.color = Color.clear;
        m_trailRenderer.time = 0;
        m_trailRenderer.enabled = false;
    }
}
