using UnityEngine;
using ZenFulcrum.Track;

public class BtnSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Steps the selection forward along the chain and wraps back to firstTrack at the end.
	/// </summary>
	void OnClick () {
		if(BuildController.instant.currentTrack != null){
			if(BuildController.instant.currentTrack.NextTrack != null){
				
				BuildController.instant.SetCurrentTrack( BuildController.instant.currentTrack.NextTrack) ;
				
			}else{
			
				BuildController.instant.SetCurrentTrack( BuildController.instant.firstTrack);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
}
