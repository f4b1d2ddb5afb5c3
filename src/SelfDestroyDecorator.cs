/*
 * Destroys its game object once none of its renderers is visible to any camera. After
 * DestroyCheckOffSet seconds of real time, a coroutine starts checking every 3 real-time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SelfDestroyDecorator : MonoBehaviour
{
    private List<Renderer> _renderers;

    public List<Renderer> Renderers
    {
        get
        {
            if (_renderers == null)
            {
                _renderers = GetComponents<Renderer>().ToList();
                // GetComponentsInChildren also returns this object's own renderers, so these
                // appear twice. This does not change the All check.
                _renderers.AddRange(GetComponentsInChildren<Renderer>().ToList());
            }

            return _renderers;
        }
    }

    public float DestroyCheckOffSet;

    private void Start()
    {
        StartCoroutine(Helper.Wait(DestroyCheckOffSet, () => { StartCoroutine(CheckForDestroyCor()); }));
    }

    private IEnumerator CheckForDestroyCor()
    {
        var destroyed = false;

        while (!destroyed)
        {
            // With no renderers at all, All is true, and the object is destroyed on the first
            // check.
            if (Renderers.All(x => !x.isVisible))
            {
                destroyed = true;
                Destroy(gameObject);
            }

            yield
                return new WaitForSecondsRealtime(3f);
        }

        yield return null;
    }
}
