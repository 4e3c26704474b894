/*
 * Six wrappers, one per arcade world, each pass a score and that world's board id to ReportScore,
 * which hands both to Social.ReportScore.
 */
using UnityEngine;

/// <summary>
/// Reports arcade high scores to each world's leaderboard through Unity's Social API; one board
/// per arcade level.
/// </summary>
public class LeaderboardManager {
	public const string GreenWorldAM = "GreenWorldAM";
	public const string SnowWorldAM = "SnowWorldAM";
	public const string DesertWorldAM = "DesertWorldAM";
	public const string WaterWorldAM = "WaterWorldAM";
	public const string SpaceWorldAM = "SpaceWorldAM";
	public const string DeathWorldAM = "DeathWorldAM";

	public void AddScoreGreenWorldAM (int score) {
		ReportScore (score, GreenWorldAM);
	}

	public void AddScoreSnowWorldAM (int score) {
		ReportScore (score, SnowWorldAM);
	}

	public void AddScoreDesertWorldAM (int score) {
		ReportScore (score, DesertWorldAM);
	}

	public void AddScoreWaterWorldAM (int score) {
		ReportScore (score, WaterWorldAM);
	}

	public void AddScoreSpaceWorldAM (int score) {
		ReportScore (score, SpaceWorldAM);
	}

	public void AddScoreDeathWorldAM (int score) {
		ReportScore (score, DeathWorldAM);
	}

	void ReportScore (int score, string board) {
		// The callback only logs a failure; the caller learns nothing of the result, and no retry
		// is made.
		Social.ReportScore (score, board, success => {
			if (!success) {
				Debug.Log ("Score not reported to " + board);
			}
		});
	}
}
