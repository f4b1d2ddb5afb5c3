/*
 * Chooses the skinned mesh material by the unit's Side at start, or whenever Refresh is called.
 */
using UnityEngine;

public class UnitSideSkin : MonoBehaviour
{
    private UnitMark _unitMark;

    public UnitMark UnitMark
    {
        get { return _unitMark ?? (_unitMark = GetComponent<UnitMark>()); }
    }

    public Material Side1Material;
    public Material Side2Material;

    private SkinnedMeshRenderer _skinnedMeshRenderer;

    public SkinnedMeshRenderer MeshRenderer
    {
        get { return _skinnedMeshRenderer ?? (_skinnedMeshRenderer = GetComponentInChildren<SkinnedMeshRenderer>()); }
    }

    void Start()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (MeshRenderer == null ||UnitMark == null)
        {
            return;
        }
        // Side 1 gets Side1Material; any other value, including 0, gets Side2Material. Assigning
        // material gives this renderer its own instance.
        MeshRenderer.material = UnitMark.Side == 1 ? Side1Material : Side2Material;
    }
}
