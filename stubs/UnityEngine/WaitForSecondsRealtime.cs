// Stand-in for Unity's WaitForSecondsRealtime: a wait in unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime
    {
        internal readonly float Seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            Seconds = seconds;
        }
    }
}
