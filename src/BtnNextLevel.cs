using UnityEngine;
using System;

public class BtnNextLevel : MonoBehaviour {
	public string nextLevel;
	public string type = string.Empty;
	// Use this for initialization
	void Start () {
	
	}

	void OnClick(){
		// An empty type leaves Config.type unchanged; LoadNextLevel never sets it.
		if(!type.Equals (string.Empty)){
			Config.type = type;
		}
		Loading.LoadLevel (nextLevel);
	}
	public void LoadNextLevel(){
		Loading.LoadLevel(nextLevel);
	}
	void OnPress(bool isDown){
		if(isDown){
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
