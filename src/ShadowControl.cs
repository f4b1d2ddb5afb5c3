/*
 * On start, turns off shadows on every Light in the scene when the flag for the current graphics
 * tier is false. Tier1 is false by default, so those devices lose shadows unless it is set. Lights
 * created later keep their own settings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class ShadowControl : MonoBehaviour
{
    public bool EnableShadowsForTier1;
    public bool EnableShadowsForTier2 = true;
    public bool EnableShadowsForTier3 = true;

    void Start()
    {
        ApplyGraphics();
    }

    private void ApplyGraphics()
    {
        List<Light> allLights = FindObjectsOfType<Light>().ToList();

        switch (Graphics.activeTier)
        {
            case GraphicsTier.Tier1:
                if (!EnableShadowsForTier1)
                {
                    allLights.ForEach(x => x.shadows = LightShadows.None);
                }
                break;
            case GraphicsTier.Tier2:
                if (!EnableShadowsForTier2)
                {
                    allLights.ForEach(x => x.shadows = LightShadows.None);
                }
                break;
            case GraphicsTier.Tier3:
                if (!EnableShadowsForTier3)
                {
                    allLights.ForEach(x => x.shadows = LightShadows.None);
                }
                break;
            default:
                // Any tier other than Tier1, Tier2 or Tier3 throws ArgumentOutOfRangeException
                // from Start.
                throw new ArgumentOutOfRangeException();
        }
    }
}
