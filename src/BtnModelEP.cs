/*
 * On click, branches on type. "play" and "edit" set Config.type, copy path into Config.prefPath
 * and load scene. "create" loads scene with no prefPath, but first refuses with a short message
 * once Config.modelList has as many entries as LoadModelList.instant.eps. Any other type does
 * nothing.
 */
using UnityEngine;
using ZenFulcrum.Track;
public class BtnModelEP : MonoBehaviour {
	public string path;
	public string scene;
	public string type = string.Empty;
	void OnClick(){
		if(type == "play"){
			Config.type = "rollerPlay";
			Config.prefPath = path;
			Loading.LoadLevel(scene);
		}else if(type == "edit"){
			Config.type = "rollerEdit";
			Config.prefPath = path;
			Loading.LoadLevel(scene);
		}else if(type == "create"){
			Debug.Log(type);
			if(Config.modelList.Count >= LoadModelList.instant.eps.Length){
				LabelShortMessage.instant.AddShortMessage("you created too much!");

				return ;
			}
			Config.type = "rollerCreate";
			Loading.LoadLevel(scene);
		}

	}
}
