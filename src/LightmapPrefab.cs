/*
 * Keeps lightmap index and scale-offset for a renderer on this object or its first child that has
 * one. Start either records the renderer's current values or writes the stored values back onto
 * it.
 */
using UnityEngine;

public class LightmapPrefab : MonoBehaviour
{
    public Vector4 LightMapScaleOffSet;
    public int LightMapIndex;

    private Renderer _renderer;

    public Renderer Renderer
    {
        get
        {
            if (_renderer == null)
            {
                _renderer = GetComponent<Renderer>();
                if (_renderer == null)
                    _renderer = GetComponentInChildren<Renderer>();
            }

            return _renderer;
        }
    }

    private void Start()
    {
        if (!Renderer) return;

        // Index 0 with a zero offset counts as unset, so these values are only ever recorded and
        // never applied.
        if (LightMapIndex == 0 && LightMapScaleOffSet == new Vector4())
        {
            LightMapIndex = Renderer.lightmapIndex;
            LightMapScaleOffSet = Renderer.lightmapScaleOffset;
            return;
        }

        RestoreLightMap();
    }

    private void RestoreLightMap()
    {
        Renderer.lightmapIndex = LightMapIndex;
        Renderer.lightmapScaleOffset = LightMapScaleOffSet;
    }
}
