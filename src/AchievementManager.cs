using UnityEngine;

public static class AchievementManager {

	public static bool newRun = false;
	public static bool noEnemiesKilled = true;
	public static bool noDeaths = true;
    public static bool getAchievementForSteam = false;
    public static int achievementForSteam = 0;

	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
	public static void Setup() {
		Social.localUser.Authenticate(success => Debug.Log("Achievements sign-in: " + success));
	}
    
	/// <summary>
	/// Hands the achievement on to the platform: the mobile id on a mobile platform, else the
	/// desktop id.
	/// </summary>
	public static void UnlockAchievement (int id, string idM, string idS) {
		Social.ReportProgress(Application.isMobilePlatform ? idM : idS, 100.0, success => { });
    }
	
	/// <summary>
	/// Clears both run flags and opens the run, because CheckAdvancedAchievements awards nothing
	/// unless StartNewRun ran first.
	/// </summary>
	public static void StartNewRun () {
		// for achievements
		newRun = true;
		noEnemiesKilled = true;
		noDeaths = true;
	}
	
	public static void CheckAdvancedAchievements () {
		// Pacifist and no-death are checked independently, so one run can earn both.
		if (newRun) {
			if (noEnemiesKilled) {
				// pacifist (100G)
				UnlockAchievement(57290, "<ACHIEVEMENT_ID_PACIFIST_RUN>", "PACIFIST_RUN");
			} 
			if (noDeaths) {
				// God Mode Works (100G)
				UnlockAchievement(57289, "<ACHIEVEMENT_ID_GOD_MODE>", "GOD_MODE");
			}
		}
	}
}
