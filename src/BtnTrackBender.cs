/*
 * On click, rebends the current track. It keeps the end rotation, offset by addV, moves the end
 * point to fit the track's length, and then updates the track and the start of its next piece.
 * bend and shim are overwritten on each click.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnTrackBender : MonoBehaviour {

	int workDirection = 1;
	public string info;
	public Vector3 bend = new Vector3(0.0f, -45,0);
	public Vector3 shim = new Vector3(0,0,4.8f);
	public Vector3 addV = new Vector3(0,0,0);


	void OnClick(){


		Track track = BuildController.instant.currentTrack;
		bend = track.TrackAbsoluteEnd.rotation.eulerAngles;
		// Maps each angle from eulerAngles' 0..360 range to -180..180. For example, 350 gives (530
		// % 360) - 180 = -10.
		bend.x = (bend.x + 180) % 360 - 180;
		bend.y = (bend.y + 180) % 360 - 180;
		bend.z = (bend.z + 180) % 360 - 180;
		
		bend += addV;
		
		shim = new Vector3(0, 0, track.Length);
		
		Quaternion r = Quaternion.Euler(bend);
		// The end point is the start position plus the mean of the start and end directions, each
		// scaled by length. For a straight piece both directions are forward, so the end lies
		// length units ahead.
		Vector3 pos = (Vector3.Lerp(track.TrackAbsoluteStart.rotation * shim, r * shim, 0.5f) + track.TrackAbsoluteStart.position);
		
		track.TrackAbsoluteEnd = new SimpleTransform(pos, r);
		track.Update();
		if (track.NextTrack) {
			track.NextTrack.TrackAbsoluteStart = track.TrackAbsoluteEnd;
			track.NextTrack.Update();
		}
		
		
	}
	void Start () {
		


	}

	// Update is called once per frame
	void Update () {
	}
}
