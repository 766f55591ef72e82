/*
 * Base for an in-game item counter; SetCount stores the count, shows it and pulses the label.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class InGameItemInfo : MonoBehaviour
{
    [SerializeField] protected Text m_itemCount;
    [SerializeField] protected Image m_itemImage;

    [SerializeField] protected int m_count;

    public Image GetImage() { return m_itemImage; }
    public virtual int GetCount() { return m_count; }
    public virtual void SetCount(int count)
    {
        m_count = count;
        m_itemCount.text = m_count.ToString();
        m_itemCount.rectTransform.ScaleAnimation(1.2f, 0.9f);
    }


    public void Reset()
    {
        // Only the label is reset; m_count keeps its value.
        m_itemCount.text = "0";
    }
}
