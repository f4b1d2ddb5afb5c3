// Stand-in for Unity's WaitForEndOfFrame: resumes once the frame's updates and physics are done.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
