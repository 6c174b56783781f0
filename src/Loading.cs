/*
 * LoadLevel stores the target scene in a static field and opens the scene named loading. The
 * Loading instance there then loads the stored scene in Start while drawing tex full screen.
 */
using UnityEngine;
using System;
public class Loading : MonoBehaviour {
    public Texture tex;
	// Use this for initialization
	void Start () {
		if (!nextScene.Equals(string.Empty)) {
			Application.LoadLevel (nextScene);
		}

	}
	public static string nextScene = string.Empty;
	
	public static void LoadLevel(string nextScene){
		Loading.nextScene = nextScene;
		Application.LoadLevel ("loading");
	}
	// Update is called once per frame
	void Update () {
	}

    void OnGUI()
    {
        if (tex != null)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
        }

    }
}
