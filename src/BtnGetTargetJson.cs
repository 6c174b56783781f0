/*
 * Debug GUI with two buttons: one prints a ChallengeLevel JSON built from the objects tagged
 * "target", the other logs the text of the challenge/alien/1 resource.
 */
using UnityEngine;
using ZenFulcrum.Track;
using System.Collections.Generic;

public class BtnGetTargetJson : MonoBehaviour {

	void OnGUI () {
		if(GUILayout.Button("Get Json")){
			print (GetJson());
		}
		if(GUILayout.Button("LoadJson")){
			TextAsset ta =  Resources.Load("challenge/alien/1") as TextAsset;
			Debug.Log(ta.text);
		}
	}

	/// <summary>
	/// Only targets is filled; other ChallengeLevel fields such as maxTrackCount keep what new
	/// ChallengeLevel() gives them. The list follows FindGameObjectsWithTag order, and
	/// BuildController.ToTarget puts firstTrack on whichever target comes first.
	/// </summary>
	private string GetJson(){
		ChallengeLevel cl = new ChallengeLevel();
		List<TargetPref> list = new List<TargetPref>();
		GameObject[] gos = GameObject.FindGameObjectsWithTag("target");
		for(int i=0;i< gos.Length;i++){
			TargetPref tf = new TargetPref();
			tf.position = BuildController.ToSVector3(gos[i].transform.position);
			tf.rot = BuildController.ToSQuaternion(gos[i].transform.rotation);
			tf.scale = BuildController.ToSVector3(gos[i].transform.localScale);
			list.Add(tf);
		}
		cl.targets = list;
		string json = LitJson.JsonMapper.ToJson(cl);
		
		return json;
	}
}
