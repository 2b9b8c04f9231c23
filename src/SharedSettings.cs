/*
 * Static game-wide settings: a time value, four difficulty names and a level number.
 */
using UnityEngine;
using Boo.Lang;


[System.Serializable]
public class SharedSettings : MonoBehaviour
{	
    public static int ConfigTime = 60;
    public static string[] LevelName = new string[] {"Easy" ,"Medium", "Hard", "Extreme"};
    public static int LoadLevel = 3;
}
