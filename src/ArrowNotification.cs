/*
 * Pulses the arrow's scale between two fixed sizes, half a second each way, repeating while the
 * object stays enabled.
 */
using UnityEngine;
using System.Collections;

public class ArrowNotification : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(ArrowSize());
    }

    IEnumerator ArrowSize()
    {
        Vector3 startSize = new Vector3(51f, 87.75f, 1f);
        Vector3 endSize = new Vector3(60.2f, 105.3f, 1f);

        transform.localScale = startSize;

        float t = 0;
        while (t < 0.5f)
        {
            transform.localScale = Vector3.Lerp(startSize, endSize, t / 0.5f);
            yield return null; t += Time.deltaTime;
        }
        t = 0;
        while (t < 0.5f)
        {
            transform.localScale = Vector3.Lerp(endSize, startSize, t / 0.5f);
            yield return null; t += Time.deltaTime;
        }

        // Starting a fresh coroutine keeps the cycle going; disabling the object stops it, and
        // OnEnable starts it again from startSize.
        StartCoroutine(ArrowSize());
    }
}
