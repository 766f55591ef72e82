/*
 * Public methods that hide this GameObject or its parent, or destroy this GameObject outright.
 */
using UnityEngine;

public class ActiveFalse : MonoBehaviour {

    public void Off()
    {
        gameObject.SetActive(false);
    }

    public void OffParent()
    {
        transform.parent.gameObject.SetActive(false);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }
}
