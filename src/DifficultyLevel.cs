public enum DifficultyLevel
{
	Easy,
	Medium,
	Hard
}
