/*
 * On click, logs a message and, on Android only, calls onPress on the current Unity activity with
 * a fixed share text; other platforms do nothing more.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnFenxiang : MonoBehaviour {

	void OnClick () {
		Fenxiang();
	}


	public void Fenxiang(){
		Debug.Log("分享");
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
			jo.Call("onPress","这游戏真好玩，快来下载吧！");
			
		}
	}
}
