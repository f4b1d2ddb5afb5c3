// Stand-in for Unity's Graphics: the tier the device reports.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public static class Graphics
    {
        public static GraphicsTier activeTier = GraphicsTier.Tier3;
    }
}
