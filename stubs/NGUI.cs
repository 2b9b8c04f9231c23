// Stand-in for NGUI's UILabel and UISlider: components that hold what the scripts set, drawing nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;
}
