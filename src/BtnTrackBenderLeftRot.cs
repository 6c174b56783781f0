using UnityEngine;
using ZenFulcrum.Track;

/// <summary>
/// Has fields but no behaviour.
/// </summary>
public class BtnTrackBenderLeftRot : MonoBehaviour {
	int workDirection = 1;
	Vector3 bend = new Vector3(0.0f, -45,0);
	public Vector3 shim = new Vector3(0,0,4.8f);
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
