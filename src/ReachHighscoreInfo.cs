/*
 * Shows the stored highscore as a target on this object's GUIText, for example "Reach more than
 * 120 points".
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ReachHighscoreInfo : MonoBehaviour
{
 public Serializer playerData;

 // Use this for initialization
 void Start()
 {
	int highscore = playerData.GetHighscore();

	GetComponent<GUIText>().text = "Reach more than "+highscore+" points";
 }
}
