/*
 * On click, edits BuildController's current track according to type. It can straighten the track,
 * level it and snap its end heading, join the end of the chain back to firstTrack, or delete the
 * track when it is last in the chain. Where the end moves, the next piece's start is set to match.
 */
using UnityEngine;
using System.Collections;
using ZenFulcrum.Track;

public class BtnTrackBenderOther : MonoBehaviour {

	public string type = "straight";
	void OnClick(){
		Track t = BuildController.instant.currentTrack;
		float length = t.Length;
		if(type == "straight"){
			t.curveEndStrength = t.curveStartStrength = 1.4142135f;
			// A local end straight ahead at the same length, with no rotation, makes the piece
			// straight.
			t.TrackEnd = new SimpleTransform(new Vector3(0,0,length),Quaternion.identity);
			if(t.NextTrack)t.NextTrack.TrackAbsoluteStart = t.TrackAbsoluteEnd;

			t.Update();
		}else if(type == "flat"){
			float snapStep = 45;
			SimpleTransform trans = t.TrackAbsoluteEnd;
			// Projects the end's forward direction onto the horizontal plane; an end pointing
			// almost straight up or down (squared length under 0.001) gets the identity rotation.
			Vector3 v = trans.rotation*Vector3.forward;
			v.y = 0;
			if(v.sqrMagnitude < 0.001f){
				trans.rotation = Quaternion.identity;
			}else{
				float angle = Mathf.Atan2(v.x,v.z)*Mathf.Rad2Deg;
				// Snaps yaw to a multiple of 45 degrees and drops pitch and roll. For example, 100
				// degrees gives round(2.22) = 2, so 90.
				angle = Mathf.Round(angle/snapStep)*snapStep;
				trans.rotation = Quaternion.AngleAxis(angle,Vector3.up);
			}
			t.TrackAbsoluteEnd = trans;
			if(t.NextTrack)t.NextTrack.TrackAbsoluteStart = t.TrackAbsoluteEnd;
		}else if(type == "join"){
			// Only a piece with no next is joined, and it is joined to firstTrack.
			if(t.NextTrack == null){
				t.ConnectTo(BuildController.instant.firstTrack);
			}


		}else if(type == "delete"){
			// firstTrack is never deleted. Other pieces are deleted only when they have no next or
			// their next is firstTrack, so a piece in the middle of the chain stays.
			if(t == BuildController.instant.firstTrack) return ;
			if(t.NextTrack == null || t.NextTrack == BuildController.instant.firstTrack){
				Track prevT = t.PrevTrack;
				if(prevT != null){
					prevT.NextTrack = null;
				}

				Track nextT = t.NextTrack;
				if(nextT != null){
					nextT.PrevTrack = null;
				}
				if(prevT != null){
					BuildController.instant.SetCurrentTrack(prevT);
				}


				Destroy(t.gameObject);
				// Destroy takes effect at the end of the frame, so the count would still include
				// this piece; RefreshRemain runs after a short wait instead.
				StartCoroutine(WaitForDel(0.1f));
			}
		}
	}
	IEnumerator  WaitForDel (float t){
		yield return new WaitForSeconds(t);
		BuildController.instant.RefreshRemain();
	}
}
