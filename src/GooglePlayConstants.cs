/*
 * Holds compile-time string IDs for one score leaderboard and five achievements. Because they are
 * const, each value is copied into calling code at build time, so changing one means rebuilding
 * every caller.
 */
using UnityEngine;

public static class GooglePlayConstants  {

	public const string achievement_undead_warrior = "ACHIEVEMENT_UNDEAD_WARRIOR_ID";
	public const string leaderboard_score = "LEADERBOARD_SCORE_ID";
	public const string achievement_space_traveler = "ACHIEVEMENT_SPACE_TRAVELER_ID";
	public const string achievement_juego_completado = "ACHIEVEMENT_JUEGO_COMPLETADO_ID";
	public const string achievement_desert_eagle = "ACHIEVEMENT_DESERT_EAGLE_ID";
	public const string achievement_winter_soldier = "ACHIEVEMENT_WINTER_SOLDIER_ID";
}
