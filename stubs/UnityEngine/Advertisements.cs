// Stand-in for Unity Ads (UnityEngine.Advertisements). There is no ad network here: no ad is ever
// ready, so nothing is shown. It counts the times the game asked, so a run can read that back.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int asked;

        public static bool IsReady()
        {
            asked++;
            return false;
        }

        public static void Show() { }
    }
}
