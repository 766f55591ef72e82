/*
 * A selectable tile in the guild emblem picker. SetIcon stores an id and a sprite, a pointer click
 * passes both to the owner's callback and plays the select sound, and Select toggles only this
 * tile's border.
 */
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGuildSelectEmblemIcon : MonoBehaviour, IPointerClickHandler
{
  [SerializeField]
  private Image m_imageIcon = null;
  [SerializeField]
  private Image m_imageEnableBorder = null;

  private int m_id;
  private Sprite m_sprite;

  private Action<int, Sprite> m_selectButtonEvent;

  // method.
  //
  public int GetId()
  {
    return m_id;
  }

  public void SetIcon(int id, Sprite sprite)
  {
    m_id = id;
    m_sprite = sprite;
    setIcon(sprite);
  }

  private void setIcon(Sprite sprite)
  {
    m_imageIcon.EnableSprite(sprite, true, 0.67f);
  }

  public void Select(bool selected)
  {
    m_imageEnableBorder.enabled = selected;
  }

  public void SetSelectButtonEvent(Action<int, Sprite> selectButtonEvent)
  {
    m_selectButtonEvent = selectButtonEvent;
  }

  public void OnPointerClick(PointerEventData eventData)
  {
    if (null != m_selectButtonEvent)
    {
      // The callback runs before the sound plays; with no callback set, the click is ignored
      // without any sound.
      m_selectButtonEvent(m_id, m_sprite);
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect));
    }
  }
}
