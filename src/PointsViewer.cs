/*
 * Holds a round's hit count and combo sum for the end bonus, and hides the points panel.
 */
using UnityEngine;

[System.Serializable]
public class PointsViewer : MonoBehaviour
{
	public GameObject pointsPanel;
	public int hitCount;
	public int comboSum;

	public void HidePointsPanel()
	{
		pointsPanel.SetActive(false);
	}

	public int GetHitCount()
	{
		return hitCount;
	}

	public int GetComboSum()
	{
		return comboSum;
	}
}
