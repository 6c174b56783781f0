/*
 * On click, loads nextScene through Loading2 when it is set and non-empty, and otherwise quits the
 * application.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnExit : MonoBehaviour {
	public string nextScene;
	void OnClick(){
		if(nextScene != null && !nextScene.Equals(string.Empty)){
			Loading2.LoadLevel(nextScene);
		}else{
			Application.Quit();
		}
	}
}
