/*
 * Positions three star markers along a slider at score thresholds, then each frame fills the
 * slider with score over max score and shows each star whose threshold the fill has reached.
 */
using UnityEngine;

public class StarsProgresBar : MonoBehaviour {

	public GameObject starOne;
	public GameObject starTwo;
	public GameObject starThree;
	
	void Start () {
		// Maps a threshold fraction onto a 350-unit bar centred on zero, e.g. 0.5 gives x = 0 and
		// 1 gives 175.
		starOne.transform.localPosition = new Vector3 (350f * LanguageDataConnector.oneStar - 175f, 0f, 0f);
		starTwo.transform.localPosition = new Vector3 (350f * LanguageDataConnector.twoStars - 175f, -50f, 0f);
		starThree.transform.localPosition = new Vector3 (350f * LanguageDataConnector.threeStars - 175f, 0f, 0f);
	}
	
	void Update () {
		// Skipping a zero max score avoids dividing by zero.
		if (LanguageDataConnector.maxScore > 0) {
			float fill = (float)LanguageDataConnector.acctualScore / LanguageDataConnector.maxScore;
			gameObject.GetComponent<UISlider>().value =fill;
			if(fill>=LanguageDataConnector.oneStar){
				starOne.SetActive(true);
			}else{
				starOne.SetActive(false);
			}
			if(fill>=LanguageDataConnector.twoStars){
				starTwo.SetActive(true);
			}else{
				starTwo.SetActive(false);
			}
			if(fill>=LanguageDataConnector.threeStars){
				starThree.SetActive(true);
			}else{
				starThree.SetActive(false);
			}
		}
	}
}
