// Stand-in for the Highlighting System's HighlightableObject (plain, draws nothing): it keeps
// whether and in which colour the object is lit.
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
	public bool isOn;
	public Color onColor;
	public void ConstantOn(Color color) { isOn = true; onColor = color; }
	public void ConstantOff() { isOn = false; }
}
