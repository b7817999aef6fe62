public static class Defs
{
	// how far ahead of the player the rope is attached
	public const float ropeAttachDistanceX = 3.5f;

	public const float NO_VALUE = -99999f;

	public const string achievementNewbie = "achievement_newbie";
	public const string achievementBeginner = "achievement_beginner";
	public const string achievementTalented = "achievement_talented";
	public const string achievementSkilled = "achievement_skilled";
	public const string achievementExperienced = "achievement_experienced";
	public const string achievementExpert = "achievement_expert";
	public const string achievementProfessional = "achievement_professional";

	// also the storage keys of the best scores
	public const string leaderboardEasy = "leaderboard_easy";
	public const string leaderboardMedium = "leaderboard_medium";
	public const string leaderboardHard = "leaderboard_hard";

	public const string keyNeedTutorial = "NeedTutorial";
	public const string keyDifficulty = "Difficulty";
	public const string keyGamesPlayed = "GamesPlayed";
}
