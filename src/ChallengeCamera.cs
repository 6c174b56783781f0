using UnityEngine;

/// <summary>
/// The challenge's three views: vertical (v), horizontal (h) and perspective (p), each with its
/// own objects; the v and h cameras follow the track being built.
/// </summary>
public class ChallengeCamera : MonoBehaviour {
	public static ChallengeCamera instant;
	public GameObject[] vObjs;
	public GameObject[] hObjs;
	public GameObject[] pObjs;
	public Transform vCamera;
	public Transform hCamera;

	void Start () {
		instant = this;
	}
	public void SetVObjs(){
		ShowObjs(vObjs, hObjs, pObjs);
	}
	public void SetHObjs(){
		ShowObjs(hObjs, vObjs, pObjs);
	}
	public void SetPObjs(){
		ShowObjs(pObjs, vObjs, hObjs);
	}
	void ShowObjs(GameObject[] show, GameObject[] hide1, GameObject[] hide2){
		foreach(GameObject go in hide1) go.SetActive(false);
		foreach(GameObject go in hide2) go.SetActive(false);
		foreach(GameObject go in show) go.SetActive(true);
	}
	/// <summary>
	/// Centres the vertical camera over pos, keeping its height.
	/// </summary>
	public void SetVPos(Vector3 pos){
		vCamera.position = new Vector3(pos.x, vCamera.position.y, pos.z);
	}
	/// <summary>
	/// Puts the horizontal camera level with pos, keeping its distance along its view.
	/// </summary>
	public void SetHPos(Vector3 pos){
		float dis = Vector3.Dot(pos - hCamera.position, hCamera.forward);
		hCamera.position = pos - hCamera.forward * dis;
	}
	public void SetCameraPos(Vector3 pos){
		SetVPos(pos);
		SetHPos(pos);
	}
}
