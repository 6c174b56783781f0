using UnityEngine;

/// <summary>
/// Shows a short message on its label.
/// </summary>
public class LabelShortMessage : MonoBehaviour {
	public static LabelShortMessage instant;
	public UILabel label;
	void Start () {
		instant = this;
	}
	public void AddShortMessage(string message){
		label.text = message;
	}
}
