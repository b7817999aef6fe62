using UnityEngine;

public class GameCommunication : MonoBehaviour {

	public static bool isPaused = false;

	public static bool gameOver = false;

	public float finalScore;

	public MenuManager menuManager;

	public Summary summary;

	public void ShowSummaryWithDelay(float delay)
	{
		Invoke("ShowSummary", delay);
	}

	private void ShowSummary()
	{
		string[] bestScoreKeys = { Defs.leaderboardEasy, Defs.leaderboardMedium, Defs.leaderboardHard };
		summary.SetScoreValue((int)finalScore);
		summary.SetBestVal(GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt(bestScoreKeys[(int)Global.Instance.selectedDifficulty], 0));
		menuManager.ShowMenu(summary);
	}
}
