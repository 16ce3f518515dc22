// Stand-in for NGUI, the game's UI kit: its widgets keep their state and draw nothing. The host sets
// UICamera's lastHit and hoveredObject when it taps, as NGUI's raycast would, and sends OnClick.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	float mValue;

	// One value, kept in 0..1; sliderValue is its older name.
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
	public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;
}
