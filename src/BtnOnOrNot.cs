/*
 * On click, activates each object in onObjs and then deactivates each in notObjs, so an object in
 * both lists ends up inactive.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnOnOrNot : MonoBehaviour {
	public GameObject[] onObjs;
	public GameObject[] notObjs;
	void OnClick(){
		for(int i=0;i<onObjs.Length;i++){
			onObjs[i].SetActive(true);
		}
		for(int i=0;i<notObjs.Length;i++){
			notObjs[i].SetActive(false);
		}
	}
}
