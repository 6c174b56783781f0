// Stand-in for NGUI's widgets (plain): the host sets current and the value before it sends the
// event, as NGUI does.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public static UISlider current;
	public float sliderValue;
}

public class UICheckbox : MonoBehaviour
{
	public static UICheckbox current;
	public bool isChecked;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
