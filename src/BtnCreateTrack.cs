using UnityEngine;
using ZenFulcrum.Track;

/// <summary>
/// Appends one track piece after the current one; in challenge mode at most maxTrackCount pieces are
/// added, firstTrack not counted, as RefreshRemain shows.
/// </summary>
public class BtnCreateTrack : MonoBehaviour {

	public GameObject pTrack;
	public GameObject camera;

	GameObject demo;
	// Use this for initialization
	void Start () {
	    
	}

	void OnClick(){
		if(Config.type == "challenge"){
			GameObject[] tracks = GameObject.FindGameObjectsWithTag("track");
			if(tracks.Length > BuildController.instant.maxTrackCount){
				return;
			}
		}
		if(BuildController.instant.currentTrack != null){
			// Only the last piece of an open chain can be extended; a piece that already has a
			// successor is left alone.
			if(BuildController.instant.currentTrack.NextTrack != null){
				return;
			}
			Track t = BuildController.AddTrack(BuildController.instant.currentTrack,false);
			// The name must stay unique, because Load relinks pieces by name through
			// GameObject.Find.
			t.gameObject.name = "Track" + GameObject.FindGameObjectsWithTag("track").Length;
			BuildController.instant.SetCurrentTrack(t);

			
		}
		

		
		// Runs even when nothing was added, so the remaining count is always redrawn.
		BuildController.instant.RefreshRemain();
		
	}
	/// <summary>
	/// 测试用，在上面生成一段轨道
	/// </summary>
	void OnClick_测试用(){
	


		Vector3 pos = camera.transform.position;
		float dis = 8;
		Vector3 forward = camera.transform.forward;
		// Places the piece 8 units ahead of the camera along its forward direction.
		Vector3 targetPos = new Vector3(pos.x +  forward.x*dis   , pos.y+forward.y*dis ,  pos.z + forward.z*dis);
		Quaternion rot = camera.transform.rotation;
		rot.eulerAngles = new Vector3(0,90.0f,0);
		GameObject go =  GameObject.Instantiate(pTrack,targetPos,rot) as GameObject;
		Track track = go.GetComponent<Track>();
		BuildController.instant.SetCurrentTrack(track) ;
	}
	// Update is called once per frame
	void Update () {
	}


}
