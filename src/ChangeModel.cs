using UnityEngine;

public class ChangeModel : MonoBehaviour {
	public TextMesh tm;
	public string nextScene = "Dragon";


	// Use this for initialization
	void Start () {
		if(tm != null){
			tm.text = Application.systemLanguage.ToString();
		}
	}

	/// <summary>
	/// Loads through Loading2 rather than Loading; the default target is Dragon.
	/// </summary>
	void OnClick () {
		Loading2.LoadLevel(nextScene);
	}
	  
	
	// Update is called once per frame
	void Update () {
	
	}
}
