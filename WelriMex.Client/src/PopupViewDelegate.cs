/*
 * Holds one public delegate field, ButtonClicked, which callers can assign to receive an int
 * argument.
 */
using UnityEngine;
using UnityEngine.UI;


using WelriMex.Logic;

public class PopupViewDelegate
{
    public System.Action<int> ButtonClicked;
}
