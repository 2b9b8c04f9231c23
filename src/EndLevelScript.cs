/*
 * Each frame watches the shared end-of-level flag. The first time it is set, this script pauses
 * play, stops the Timer (which adds the hit-times-combo bonus to the points), cancels bonuses and
 * disables touch input, then shows the final score. The stored highscore comes from a Serializer
 * on the same object. A higher score replaces it, is saved and turns on the NewBest marker.
 */
using UnityEngine;

[System.Serializable]
public class EndLevelScript : MonoBehaviour
{
 
 public bool done = false;
 public bool completed = false;
 public UILabel guiPoints;
 public UILabel highscoreInfo;
 public UILabel scoreInfo;
 public TouchControls control;

 public GameObject NewBest;

 private Serializer playerData;

 // Use this for initialization
 public void Start()
 {
	playerData = (Serializer)gameObject.GetComponent(typeof(Serializer));
	control = (TouchControls)GetComponent("TouchControls");

	LanguageDataConnector.acctualScore = TouchControls.points;

	LanguageDataConnector.highscore = playerData.GetHighscore();
 }

 // Update is called once per frame
 public void Update()
 {
	if(LanguageDataConnector.endLevel && !completed)
	{
		CancelInvoke();
		
		LanguageDataConnector.pause = true;
		// The end sequence runs only once, because endLevel stays true on later frames and
		// completed blocks it.
		completed = true;
		((Timer) GameObject.Find("MainScripts").GetComponent(typeof(Timer))).EndTimer();		
		((BonusHandler) GameObject.Find("MainScripts").GetComponent(typeof(BonusHandler))).Cancel();

		control.enabled = false;

		// This runs after EndTimer because EndTimer adds its bonus to TouchControls.points, and
		// the shown score must include it.
		scoreHandler();
	}
 }

 public void scoreHandler()
 {
	scoreInfo.text = TouchControls.points.ToString();

	NewBest.SetActive(false);
	// A tie keeps the old record: with 50 stored and 50 points, the label shows 50, nothing is
	// saved and NewBest stays hidden.
	if(playerData.GetHighscore() >= TouchControls.points)
		highscoreInfo.text = playerData.GetHighscore().ToString();
	else
	{
		NewBest.SetActive(true);
		
		playerData.SetHighscore(TouchControls.points);
		highscoreInfo.text = TouchControls.points.ToString();
		playerData.SaveData();
	}
 }
}
