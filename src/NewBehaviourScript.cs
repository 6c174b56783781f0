using UnityEngine;
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Creates sixteen child objects, each with a UI Image, placed at this object's position.
		for(int i=0;i<16;i++){
		    AddPoint();
		}
	}
	void Start(){
	}
	void AddPoint(){
	   GameObject point=new GameObject();
	   point.AddComponent<UnityEngine.UI.Image>().rectTransform.localScale=Vector3.one;
		 point.transform.SetParent(transform);
	   point.transform.position=transform.position;
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
