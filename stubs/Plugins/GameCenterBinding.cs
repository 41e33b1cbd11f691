// Stand-in for GameCenterBinding, the binding to Apple's Game Center leaderboard and achievement
// service. No service here: each call prints one line.
using System.Globalization;
using UnityEngine;

public static class GameCenterBinding
{
    public static void reportScore(long score, string leaderboardId)
    {
        Debug.Log("[GameCenter] reportScore " + score + " " + leaderboardId);
    }

    public static void reportAchievement(string achievementId, float percentComplete)
    {
        Debug.Log("[GameCenter] reportAchievement " + achievementId + " " + percentComplete.ToString(CultureInfo.InvariantCulture));
    }
}
