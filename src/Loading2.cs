using UnityEngine;

/// <summary>
/// The "loading2" scene's loader: it stores the target like Loading, and its Start loads it.
/// </summary>
public class Loading2 : Loading {
	public static new void LoadLevel(string nextScene){
		Loading.nextScene = nextScene;
		Application.LoadLevel ("loading2");
	}
}
