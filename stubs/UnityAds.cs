// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that no registry serves: no
// video is fetched, and whether one is ready is a flag that a caller may set.
namespace UnityEngine.Advertisements
{
    public class Advertisement
    {
        public static bool ready = true;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads video shown");
        }
    }
}
