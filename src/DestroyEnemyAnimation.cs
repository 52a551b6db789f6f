/*
 * Each time the object is enabled, it waits 0.6 seconds using one shared static WaitForSeconds,
 * then calls Recycle on its game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyEnemyAnimation : MonoBehaviour {
    private static WaitForSeconds end = new WaitForSeconds (0.6f);

    private void OnEnable()
    {
        StartCoroutine(rec());
    }

    IEnumerator rec()
    {
        yield return end;
        gameObject.Recycle();
    }
}
