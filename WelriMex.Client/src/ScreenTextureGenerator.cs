/*
 * Copies the whole screen into a new mipmapped RGB24 texture by reading pixels from the active
 * render target and applying them.
 */
using UnityEngine;

public class ScreenTextureGenerator : MonoBehaviour {

    public static Texture2D GetScreenTexture()
    {
        int width = Screen.width;
        int height = Screen.height;

        Texture2D screenTexture = new Texture2D(width, height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);
        screenTexture.Apply();

        return screenTexture;
    }
}
