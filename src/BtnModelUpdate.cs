/*
 * On click, builds the track JSON through BuildController and, on Android only, passes it to the
 * current activity's updateModel; a null JSON stops it early.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnModelUpdate : MonoBehaviour {
	void OnClick() {
		string json = BuildController.instant.GetJson();
		if(json == null){
			return;
		}
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
			jo.Call("updateModel",json);

		}
	}
}
