using UnityEngine;
using System;
using System.IO;
using System.Xml;
using UnityEngine.SceneManagement;

public class BtnTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnClick(){
		ExportXML();

	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Deletes any old my.xml, then writes the scene and one element per root object to it.
	/// </summary>
	static private void ExportXML(){
		//导出xml的路径
		string xmlPath = Application.dataPath+@"/StreamingAssets/my.xml";
		// Application.dataPath points to different folders on different platforms.
		if(File.Exists(xmlPath)){
			File.Delete(xmlPath);
		} 
		//实例化xml
		XmlDocument xml=new XmlDocument();
		//创建根节点，节点名为gameObjects
		XmlElement root=xml.CreateElement("gameObjects");
		//获得当前scene
		Scene scene = SceneManager.GetActiveScene();
		string path = scene.path;
		//创建子节点，节点名为"scenes"
		XmlElement scenesElement=xml.CreateElement("scenes");
		//向当前"scenes"节点中添加一个"name"属性
		scenesElement.SetAttribute("name", path);
		root.AppendChild(scenesElement);

		UnityEngine.Object[] objects = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)); 
		foreach (UnityEngine.Object o in objects) { 
			GameObject go = (GameObject)o; 
			if(go.transform.parent == null ){
				Debug.Log("objs:"+go.name);
				XmlElement goElement=xml.CreateElement("gameObject");
				goElement.SetAttribute("name", go.name);
				scenesElement.AppendChild(goElement);
			}
		}
		xml.AppendChild(root);
		xml.Save(xmlPath);
	}
}
