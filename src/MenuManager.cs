using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : GameEngineMenuManager {

	public void StartGame(GameEngineMenu menu)
	{
		SceneManager.LoadScene("Game");
	}
}
