public class GameEnginePatch : GameEngineSingleton<GameEnginePatch>
{
	public GameEnginePropertyList plist = new GameEnginePropertyList();
}
