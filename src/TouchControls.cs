using UnityEngine;

[System.Serializable]
public class TouchControls : MonoBehaviour
{
	// The player's points this round; the end of the round adds the hit bonus to them.
	public static int points;
}
