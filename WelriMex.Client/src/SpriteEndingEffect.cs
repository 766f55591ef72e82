/*
 * Plays a grayscale ending effect. StartEnding hides the raw image and captures the current screen
 * into a texture at the end of the frame, then shows that texture. It raises the material's
 * _EffectAmount from 0 to 1 over about one second and then invokes the callback, which must not be
 * null.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class SpriteEndingEffect : MonoBehaviour {
    [SerializeField]
    private RawImage m_rawImage;

    public void StartEnding ( System.Action taskDone ) {
        StartCoroutine( "GrayAnimation", taskDone );
    }

    public void EnableImage(bool enable) {
        m_rawImage.enabled = enable;
    }

    private IEnumerator GrayAnimation( System.Action taskDone ) {
        // The image is hidden first so that the capture shows the scene without it.
        m_rawImage.enabled = false;

        // The captured region is one pixel smaller than the screen in each dimension, for example
        // 1919x1079 on a 1920x1080 screen.
        int width = Screen.width - 1;
        int height = Screen.height - 1;

        Texture2D texture = new Texture2D( width, height, TextureFormat.RGB24, false );

        yield return new WaitForEndOfFrame();

        texture.ReadPixels( new Rect( 0, 0, width, height ), 0, 0, true );

        yield return new WaitForEndOfFrame();

        texture.Apply();

        yield return new WaitForEndOfFrame();

        m_rawImage.texture = texture;
        m_rawImage.enabled = true;
        m_rawImage.color = Color.white;

        float grayScaleValue = 0f;

        while ( grayScaleValue < 1f ) {
            grayScaleValue += Time.deltaTime;
            m_rawImage.material.SetFloat( "_EffectAmount", grayScaleValue );

            yield return null;
        }

        taskDone.Invoke();
    }
}
