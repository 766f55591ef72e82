/*
 * Cycles an Image through a list of sprites while the object is enabled, advancing one sprite
 * every m_delay seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class SpriteChangeEffect : MonoBehaviour {
    [SerializeField]
    private Image m_image;
    [SerializeField]
    private List<Sprite> m_spriteList;
    private int m_index;
    [SerializeField]
    private float m_delay = 0.1f;

    void OnEnable() {
        StartCoroutine("changeAnimation");
    }

    void OnDisable() {
        StopCoroutine("changeAnimation");
    }

    IEnumerator changeAnimation() {
        // The wait object is built once per run, so a change to m_delay takes effect only after
        // the next enable.
        var delay = new WaitForSeconds(m_delay);
        while (true) {
            // m_index survives disable and enable, so the cycle resumes where it stopped. The
            // first frame shows the sprite after the current index, and the list must not be
            // empty.
            m_index = (m_index + 1) % m_spriteList.Count;
            m_image.sprite = m_spriteList[m_index];
            yield return delay;
        }
    }
}
