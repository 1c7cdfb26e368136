// Stand-in for the Umeng analytics SDK's Unity bridge, written for this game and compiled with it;
// there is no analytics service, so each call is logged.
namespace Umeng
{
    public static class Analytics
    {
        public static void Start()
        {
            UnityEngine.Debug.Log("Umeng.Analytics.Start");
        }

        public static void onPause()
        {
            UnityEngine.Debug.Log("Umeng.Analytics.onPause");
        }

        public static void onResume()
        {
            UnityEngine.Debug.Log("Umeng.Analytics.onResume");
        }

        public static void onKillProcess()
        {
            UnityEngine.Debug.Log("Umeng.Analytics.onKillProcess");
        }
    }
}
