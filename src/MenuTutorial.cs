using UnityEngine;

public class MenuTutorial : GameEngineMenu
{
	MenuManager menuManager;

	public override void Awake()
	{
		base.Awake();
		menuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
	}

	public void PlayClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();
		menuManager.StartGame(this);
	}
}
