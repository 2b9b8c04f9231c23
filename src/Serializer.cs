/*
 * Holds the highscore in memory and stores it through PlayerPrefs under the key "Highscore". Start
 * loads it, and SetHighscore changes only memory until SaveData writes it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PlayerData
{
 public int Highscore;
}

[Serializable]
public class Serializer : MonoBehaviour
{
 private int Highscore;
 private System.Object fileName;

 public void Start()
 {
	fileName = "fruitCutData.data";
	LoadData();
 }

 public void SetHighscore(int highscore_)
 {
	Highscore = highscore_;
 }
 public int GetHighscore()
 {
	return Highscore;
 }

 public void SaveData()
 {
	PlayerPrefs.SetInt("Highscore", Highscore);
 }

 public void LoadData()
 {
	// Yields 0 when nothing has been saved.
	Highscore = PlayerPrefs.GetInt("Highscore", 0);
 }
}
