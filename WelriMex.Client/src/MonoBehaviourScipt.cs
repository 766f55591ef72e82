using System.Collections;
using UnityEngine;

/// <summary>
/// シングルトンでないクラスからコルーチンを呼びたい場合は、このコルーチンクラスを使用する
/// </summary>
public class MonoBehaviourScipt : MonoBehaviour
{
    /// <summary>
    /// コルーチンを呼び出す
    /// </summary>
    /// <param name="coroutine">コルーチンの関数</param>
    public void DoCoroutine(IEnumerator coroutine)
    {
        // The coroutine belongs to this component and stops when its GameObject is deactivated or
        // destroyed.
        StartCoroutine(coroutine);
    }
}
