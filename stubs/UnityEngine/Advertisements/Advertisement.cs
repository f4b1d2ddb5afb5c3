// Stand-in for the Unity Ads service, which is not rebuilt: no ad is ever ready, unless a test's
// own call readies one with the result it is to report.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static ShowResult? _readyResult;

        public static bool IsReady(string placementId)
        {
            return _readyResult.HasValue;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (!_readyResult.HasValue) return;
            var result = _readyResult.Value;
            _readyResult = null;
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }

        /// <summary>
        /// For tests only: the next ad is ready and reports this result.
        /// </summary>
        public static void ReadyForTest(ShowResult result)
        {
            _readyResult = result;
        }

        internal static void Reset()
        {
            _readyResult = null;
        }
    }
}
