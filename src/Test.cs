using UnityEngine;

public class Test : MonoBehaviour {
	private int targetFrameRate = 60;
	// Use this for initialization
	void Start () {

	}
	void Awake(){
	}
	// Update is called once per frame
	void Update () {
	}
	void OnGUI(){
	}
}
