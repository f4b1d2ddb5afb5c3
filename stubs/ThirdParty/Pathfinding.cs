// Stand-in for the A* Pathfinding Project's namespace, which scripts import; nothing of it is used.
namespace Pathfinding
{
    internal static class NamespaceMarker
    {
    }
}
