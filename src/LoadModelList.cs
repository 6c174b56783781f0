using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills the design slots from the stored model list; slots with no model are hidden.
/// </summary>
public class LoadModelList : MonoBehaviour {
	public static LoadModelList instant;
	public BtnModelEP[] eps;

	void Start () {
		instant = this;
		string json = PlayerPrefs.GetString(Config.modelListName, string.Empty);
		if(json != string.Empty){
			Config.modelList = LitJson.JsonMapper.ToObject<List<ModelPref>>(json);
		}
		for(int i=0;i<eps.Length;i++){
			if(i < Config.modelList.Count){
				eps[i].path = Config.modelList[i].path;
				eps[i].scene = Config.modelList[i].scene;
			}
			eps[i].gameObject.SetActive(i < Config.modelList.Count);
		}
	}
}
