/*
 * Holds static helpers for random picks, delayed callbacks, fades and counting animations, and
 * gathering components from transforms. The IEnumerator methods run only when passed to
 * StartCoroutine and then advance one step per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Helper
{
    public static T GetRandRandElement<T>(List<T> list)
    {
        // The result is default(T) for a null or empty list. Integer Random.Range leaves out its
        // upper bound, so every index can be picked.
        if (list == null || list.Count == 0) return default(T);

        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    public static IEnumerator Wait(float time, Action action)
    {
        // Real-time waiting ignores Time.timeScale.
        yield return new UnityEngine.WaitForSecondsRealtime(time);
        action();
    }

    public static IEnumerator FadeInOutCanvasGroup(CanvasGroup canvasGroup, float from, float to, float speed,
        Action completed = null)
    {
        var endLoop = false;

        while (!endLoop)
        {
            var alpha = canvasGroup.alpha;
            // The direction comes from from and to, but the fade starts at the group's current
            // alpha and not at from.
            if (to >= from)
            {
                alpha += Time.deltaTime * speed;
                if (alpha > to)
                {
                    alpha = to;
                    // completed runs before the final alpha is written on this frame.
                    if (completed != null) completed();
                    endLoop = true;
                }
            }
            else
            {
                alpha -= Time.deltaTime * speed;
                if (alpha < to)
                {
                    alpha = to;
                    if (completed != null) completed();
                    endLoop = true;
                }
            }
            canvasGroup.alpha = alpha;
            yield return null;
        }
    }

    public static IEnumerator CountTextAnimation(Text text, float waitBeforeTime, float to, string formatExpression)
    {
        text.text = string.Format(formatExpression, 0f);

        // This delay uses scaled time, unlike Wait.
        yield return new WaitForSeconds(waitBeforeTime);

        // The count uses 100 equal steps, one per frame. For to = 50, each step adds 0.5 and the
        // last value shows after 100 frames. With to at 0 or below, the first step already reaches
        // to.
        var step = to/100f;
        var current = 0f;
        var exitLoop = false;

        while (!exitLoop)
        {
            current += step;
            if (current >= to)
            {
                current = to;
                exitLoop = true;
            }

            text.text = string.Format(formatExpression, current);

            yield return null;
        }
    }

    public static IEnumerator LerpValueCor(float from, float to, float speed, Action<float> onValueChangedAction,
        TimeScaleEnum timeScale = TimeScaleEnum.Scaled)
    {
        // When from equals to, the descending branch runs.
        var isAsc = from < to;
        var lerpComplete = false;
        var current = from;
        while (!lerpComplete)
        {
            // Unscaled delta keeps the value moving while Time.timeScale is 0.
            var delta = timeScale == TimeScaleEnum.Scaled ? Time.deltaTime : Time.unscaledDeltaTime;

            if (isAsc)
            {
                current += delta * speed;
                if (current > to)
                {
                    current = to;
                    lerpComplete = true;
                }
            }
            else
            {
                current -= delta * speed;
                if (current < to)
                {
                    current = to;
                    lerpComplete = true;
                }
            }

            // The callback receives every value, including the clamped final value.
            if (onValueChangedAction != null) onValueChangedAction(current);
            yield return null;
        }
    }

    public static void EnumerateChildren(Transform transform, Action<Transform> childAction)
    {
        for (var i = 0; i < transform.childCount; i++)
            childAction(transform.GetChild(i));
    }

    public static List<T> GetElementsFrom<T>(bool self, bool child, Transform parent)
    {
        var ret = new List<T>();

        if (self)
            ret.AddRange(parent.GetComponents<T>());

        // GetComponentsInChildren also searches parent itself. With both flags set, parent's
        // components already listed are left out there.
        if (child)
            ret.AddRange(parent.GetComponentsInChildren<T>().Except(ret).ToList());

        return ret;
    }

    public static List<T> GetElementsFrom<T>(bool self, bool child, List<Transform> transforms)
    {
        var ret = new List<T>();

        // Results are appended in list order. When one listed transform sits inside another's
        // hierarchy and child is set, shared components appear more than once.
        transforms.ForEach(x => { ret.AddRange(GetElementsFrom<T>(self, child, x)); });

        return ret;
    }
}
