/// <summary>
/// Holds string identifiers for achievements and leaderboards as compile-time constants, so callers
/// pass a named field instead of repeating raw text. The class is static, with no state or methods,
/// so there is no call order to keep.
/// </summary>
public static class KonstanteGPGS
{
	/// <summary>
	/// Each const value is copied into calling code when that code compiles, so an edit here
	/// reaches callers only after they are rebuilt.
	/// </summary>
	public const string achievement_earn_300_coins = "YOUR_ACHIEVEMENT_EARN_300_COINS_ID";
	public const string leaderboard_snake_master = "YOUR_LEADERBOARD_SNAKE_MASTER_ID";
	public const string leaderboard_snake_on_steroids = "YOUR_LEADERBOARD_SNAKE_ON_STEROIDS_ID";
	public const string leaderboard_retro_snake = "YOUR_LEADERBOARD_RETRO_SNAKE_ID";
	public const string achievement_rewind_the_snake_5_times = "YOUR_ACHIEVEMENT_REWIND_THE_SNAKE_5_TIMES_ID";
	public const string achievement_eat_your_own_tail_50_times = "YOUR_ACHIEVEMENT_EAT_YOUR_OWN_TAIL_50_TIMES_ID";
	public const string achievement_grow_your_snake_30_blocks = "YOUR_ACHIEVEMENT_GROW_YOUR_SNAKE_30_BLOCKS_ID";
	public const string achievement_grow_your_snake_20_blocks = "YOUR_ACHIEVEMENT_GROW_YOUR_SNAKE_20_BLOCKS_ID";
	public const string achievement_grow_your_snake_10_blocks = "YOUR_ACHIEVEMENT_GROW_YOUR_SNAKE_10_BLOCKS_ID";
	public const string achievement_unlock_snake_on_steroids = "YOUR_ACHIEVEMENT_UNLOCK_SNAKE_ON_STEROIDS_ID";
	public const string leaderboard_classic_snake = "YOUR_LEADERBOARD_CLASSIC_SNAKE_ID";
}
