/*
 * Tracks elapsed play time from Time.time. While timerOn is set, it counts down from
 * timeAvailable, writes mm:ss to guiTimer and sets the shared endLevel flag at zero. RunTimer
 * starts it, PauseTimer freezes it, and EndTimer stops it after adding the
 * hit-count-times-combo-sum bonus to the score.
 */
using UnityEngine;
using Boo.Lang;
//******************************
//*         Timer Script       *
//******************************

[System.Serializable]
public class Timer : MonoBehaviour {
 public bool run;
 public bool end;
 public bool showTimeLeft;
	
 public float timeAvailable;
 public bool timeEnd;

 public float showTime;
 
 public float startTime;
 public float endTime;
 public float curTime;
 
 public string curStrTime;

 public bool pause = false;

 public UILabel guiTimer;

 public PointsViewer ptsViewer;

 public TouchControls control;

 public Timer()
 {
	// The timer starts in the ended state, so EndTimer called before RunTimer adds the bonus but
	// leaves the recorded times untouched.
	end = true;
	timeAvailable = 120; 
 }

 public void Awake()
 {
	control = (TouchControls)GetComponent("TouchControls");

	if(!LanguageDataConnector.timerOn)		guiTimer.text = string.Empty;
 }

 public void PauseTimer(bool paused) {
	this.pause = paused;
 }
 
 public void EndTimer() {
	ptsViewer.HidePointsPanel();

	// 5 hits with a combo sum of 12 add 60 points. The bonus is added on every call, even when the
	// timer has already ended.
	int sum = ptsViewer.GetHitCount() * ptsViewer.GetComboSum();

	TouchControls.points += sum;

	if(!end) 
		{
		 run = false;
		 end = true;
		 
		 endTime = Time.time;
		 
		 curTime = endTime - startTime;
		 
		 // 125.7 s of play gives 02:05.
		 int min = (int)(curTime / 60); 
		 int sec = (int)(curTime % 60);
		 curStrTime = string.Format("{0:00}:{1:00}", min, sec);
		} 
 }
 
 public void RunTimer() {
	run = true;
	end = false;
	startTime = Time.time;
 }
 
 public bool IsTimerStoped() {
	return (!run);
 }

 public void CurrentTime() {
	if(run) {
		curTime = Time.time - startTime;
	}
	else curTime = endTime - startTime;
 }

 public void ShowTimeLeft() {
	if(showTimeLeft)
		{
		showTime = timeAvailable - curTime;
	
		// Clamped to zero so the label never shows negative time.
		if(showTime <= 0)
			{
			timeEnd = true;
			showTime = 0;
			LanguageDataConnector.endLevel = true;
			}
		}
 }

 public void ShowTimeLabel() {
	 int min = (int)(showTime / 60); 
	 int sec = (int)(showTime % 60);
	 curStrTime = string.Format("{0:00}:{1:00}", min, sec);

	guiTimer.text = "Time : " + curStrTime;
 }

 public void Update()
 {
	// Pushing startTime forward by each paused frame's duration keeps paused time out of curTime.
	if(pause) this.startTime += Time.deltaTime;
	else
	if(LanguageDataConnector.timerOn)
		{
		// When showTimeLeft is off, showTime keeps the previous frame's elapsed time, so the label
		// counts up instead of down.
		showTime = curTime;
		CurrentTime();
		ShowTimeLeft();
		ShowTimeLabel();
		}
 }
}
