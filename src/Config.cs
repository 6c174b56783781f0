/*
 * Static settings shared across scenes, such as mode type, the model list, challenge level, the VR
 * flag and advert fields. They outlast scene loads and need no instance.
 */
using UnityEngine;
using System.Collections.Generic;
public class Config : MonoBehaviour {

	public static Texture2D adverTex;

	public static bool isVr = false;

	/// <summary>
	/// BtnNextLevel overwrites this on click whenever its own type is not empty.
	/// </summary>
	public static string type = "challenge";

	public static List<ModelPref> modelList = new List<ModelPref>();

	public static string modelListName = "modelList";

	public static string prefPath = "model0"; 
	public static string challengeLevelPath = string.Empty;
	public static int challengeCurrentLevel = 1;
	public static string language = "chine111se";

	public static string nextScene = string.Empty;
	public static string adverClient;
	public static string adverUrl;
	public static string isAdver="F";
	public static  bool isAd=true;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}
}
