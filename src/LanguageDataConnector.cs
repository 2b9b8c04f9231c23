/// <summary>
/// The round's shared state, which the level's scripts read and write.
/// </summary>
public static class LanguageDataConnector
{
	public static float oneStar, twoStars, threeStars;
	// timerMode is the round's length in seconds in the timed mode.
	public static int timerMode, acctualScore, maxScore, highscore, dmg, spawnLimit, destroyCounter, lastStars;
	public static int sameFruitsInARowKilled, plumsKilledInOneRound, comboNo, applesKilledInOneRound, bombsKilledInOneRound, killedFruitsInOneRound;
	public static bool endLevel, pause, timerOn, blockDispender, blockBonus, blockSpawner, killedPinapple, killedWatermelonAfterPinapple;
}
