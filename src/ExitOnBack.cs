using UnityEngine;
using System;
public class ExitOnBack : MonoBehaviour {
	public string nextScene;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)) {
            if (nextScene!=null&&!nextScene.Equals(string.Empty))
            {
					Loading2.LoadLevel(nextScene);
            }else{
                Application.Quit();
            }
		}
	}
}
