/*
 * Lets a UI slider set the current track's length. The slider value 0..1 is scaled to 0..50, and
 * the end is placed with the same midpoint rule as BtnTrackBender, keeping the end rotation. The
 * next piece's start follows.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnTrackLengthSlider : MonoBehaviour {

	/// <summary>
	/// Set in Start, so it holds the last instance that started.
	/// </summary>
	public static BtnTrackLengthSlider instant;
	public BuildController buildController;
	void Start () {
		instant = this;
	}
	public void OnSliderChange(){
		// The factor 50 is the inverse of SetLSliderValue's 0.02. A length of 10 shows as 0.2 and
		// maps back to 10.
		float len = UISlider.current.sliderValue*50.0f;
		Track track = buildController.currentTrack;
		// With no current track the slider change is ignored.
		if(track == null){
			return;
		}
		Vector3 bend = track.TrackAbsoluteEnd.rotation.eulerAngles;
		bend.x = (bend.x + 180) % 360 - 180;
		bend.y = (bend.y + 180) % 360 - 180;
		bend.z = (bend.z + 180) % 360 - 180;
		Vector3 shim = new Vector3(0,0,len);
		Quaternion r = Quaternion.Euler(bend);
		Vector3 pos = (Vector3.Lerp(track.TrackAbsoluteStart.rotation * shim, r * shim, 0.5f) + track.TrackAbsoluteStart.position);
		
		track.TrackAbsoluteEnd = new SimpleTransform(pos, r);
		track.Update();
		if (track.NextTrack) {
			track.NextTrack.TrackAbsoluteStart = track.TrackAbsoluteEnd;
			track.NextTrack.Update();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
