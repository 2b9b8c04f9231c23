/*
 * Sets up a round on wake: applies the chosen timer mode to the Timer and resets the shared game
 * and achievement fields in LanguageDataConnector. It then runs a one-second-per-step Get Ready,
 * Set, GO sequence before starting the Timer and setting started. Other scripts read these static
 * fields, so the reset happens before play begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class PrepareLevel : MonoBehaviour
{
	public GameObject GetReady;
	public GameObject Set;
	public GameObject GO;

	public bool started = false;
	
	// Use this for initialization
	public void Awake()
	{
		// timerOn is read before ResetDefaults forces it to true, so the earlier setting decides
		// whether timerMode replaces the Timer's default duration.
		if(LanguageDataConnector.timerOn)
			((Timer)GetComponent(typeof(Timer))).timeAvailable = LanguageDataConnector.timerMode;
		
		ResetDefaults();
		PrepareAchievementsData();
		StartCoroutine(PrepareRoutine());
	}

	public IEnumerator PrepareRoutine()
	{
		// The sequence totals four seconds before RunTimer. startTime is taken only then, so the
		// countdown is not counted as elapsed play time.
		yield return new WaitForSeconds(1f);
		GetReady.active = true;
		
		yield return new WaitForSeconds(1f);
		GetReady.SetActive(false);
		
		Set.active = true;
		yield return new WaitForSeconds(1f);
		Set.active = false;
		
		GO.active = true; 
		yield return new WaitForSeconds(1f);
		GO.active = false;

		((Timer) GetComponent(typeof(Timer))).RunTimer();
		started = true;
	}

	public void PrepareAchievementsData()
	{
		// One chained assignment zeroes every per-round counter.
		LanguageDataConnector.sameFruitsInARowKilled = LanguageDataConnector.plumsKilledInOneRound = LanguageDataConnector.comboNo = LanguageDataConnector.applesKilledInOneRound = LanguageDataConnector.bombsKilledInOneRound = LanguageDataConnector.killedFruitsInOneRound = 0;
		LanguageDataConnector.killedPinapple = LanguageDataConnector.killedWatermelonAfterPinapple = false;
	}

	public void ResetDefaults()
	{
		// dmg falls back to 1 when no value has been stored.
		LanguageDataConnector.dmg = PlayerPrefs.GetInt("dmg", 1);
		LanguageDataConnector.pause = LanguageDataConnector.endLevel = LanguageDataConnector.blockDispender = LanguageDataConnector.blockBonus = LanguageDataConnector.blockSpawner = false;
		LanguageDataConnector.timerOn = true;
		LanguageDataConnector.spawnLimit = LanguageDataConnector.destroyCounter = LanguageDataConnector.maxScore = LanguageDataConnector.lastStars = 0;
	}
}
