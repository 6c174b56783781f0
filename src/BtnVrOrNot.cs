/*
 * Keeps the VR setting in PlayerPrefs under "isVR" and mirrors it into Config.isVr. With no stored
 * value the checkbox starts checked.
 */
using UnityEngine;

public class BtnVrOrNot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string vr = PlayerPrefs.GetString("isVR",string.Empty);
		if(vr == string.Empty){
			this.gameObject.GetComponent<UICheckbox>().isChecked = true;
		}else{
			this.gameObject.GetComponent<UICheckbox>().isChecked = bool.Parse(vr);
		}
		Config.isVr = this.gameObject.GetComponent<UICheckbox>().isChecked;
	}

	void OnClick(){
		Config.isVr = UICheckbox.current.isChecked;
		// bool's ToString writes "True" or "False", which bool.Parse in Start reads back.
		PlayerPrefs.SetString("isVR",""+Config.isVr);
		Debug.Log(""+UICheckbox.current.isChecked);
	}
}
