public class GameConfiguration : GameEngineConfiguration<GameConfiguration>
{
}
