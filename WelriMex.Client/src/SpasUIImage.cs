/*
 * A UI Image that drops its sprite when its object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpasUIImage : Image
{
    public SpasUIImage()
    {
    }


    void OnDestroy()
    {
        sprite = null;
    }
}
