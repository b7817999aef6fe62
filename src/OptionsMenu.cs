public class OptionsMenu : GameEngineMenu
{
}
