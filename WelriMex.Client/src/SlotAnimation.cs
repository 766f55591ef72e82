using UnityEngine;

/// <summary>
/// A slot's win animation, played on the slot's own object.
/// </summary>
public abstract class SlotAnimation : MonoBehaviour
{
    public abstract void Initialize();
    public abstract void Play();
    public abstract void Stop();
}

/// <summary>
/// Pulses the slot's scale up and down while it plays and puts it back when stopped.
/// </summary>
public class SlotScaleAnimation : SlotAnimation
{
    private const float m_kScale = 0.15f;
    private const float m_kSpeed = 6f;

    private Vector3 m_originalScale;
    private float m_time;
    private bool m_isPlaying;

    public override void Initialize()
    {
        m_originalScale = transform.localScale;
    }

    public override void Play()
    {
        m_time = 0f;
        m_isPlaying = true;
    }

    public override void Stop()
    {
        m_isPlaying = false;
        transform.localScale = m_originalScale;
    }

    void Update()
    {
        if (m_isPlaying)
        {
            m_time += Time.deltaTime;
            transform.localScale = m_originalScale * (1f + m_kScale * Mathf.Abs(Mathf.Sin(m_time * m_kSpeed)));
        }
    }
}
