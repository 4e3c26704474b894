// Stand-in for the leaderboard service behind Unity's Social API (UnityEngine.Social). No service
// is reached: each board keeps the best score reported to it, for the run to read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.TryGetValue(board, out long old) || score > old) best[board] = score;
            callback(true);
        }
    }
}
