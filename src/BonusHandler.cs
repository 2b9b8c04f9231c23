using UnityEngine;

[System.Serializable]
public class BonusHandler : MonoBehaviour
{
	/// <summary>
	/// Blocks bonuses until PrepareLevel.ResetDefaults clears the flag for the next round.
	/// </summary>
	public void Cancel()
	{
		LanguageDataConnector.blockBonus = true;
	}
}
