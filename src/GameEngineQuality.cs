public class GameEngineQuality : GameEngineSingleton<GameEngineQuality>
{
}
