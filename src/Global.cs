public class Global
{
	public static Global Instance = new Global();

	public DifficultyLevel selectedDifficulty = DifficultyLevel.Medium;
}
