// The start: a console program that plays the engine's part for the track editor. It builds the
// editor scene as its scene file would, sends Start, then reads standard input a line at a time:
// a button's name clicks it, "length V" moves the length slider to V. After each line it prints
// the pieces, in challenge mode the Remain label, and the cart once it rides.
// Arguments: [rollerCreate|rollerEdit|rollerPlay|challenge] [design key or level path].
using System;
using System.Globalization;
using UnityEngine;
using ZenFulcrum.Track;

public static class EditorScene
{
	/// <summary>
	/// Builds the editor scene and returns its BuildController; each button is an object named
	/// after its command.
	/// </summary>
	public static BuildController Build()
	{
		Application.LoadLevel("roller");
		Track firstTrack = TrackObject("Track");
		GameObject trackPrefab = TrackObject("trackPrefab").gameObject;
		trackPrefab.SetActive(false);
		GameObject targetPrefab = new GameObject("targetPrefab") { tag = "target" };
		targetPrefab.SetActive(false);
		GameObject cart = new GameObject("cart");
		cart.SetActive(false);
		GameObject length = new GameObject("length");

		BuildController bc = new GameObject("BuildController").AddComponent<BuildController>();
		bc.firstTrack = bc.currentTrack = firstTrack;
		bc.trackPrefab = trackPrefab;
		bc.targetPrefab = targetPrefab;
		bc.followObj = new GameObject("followObj").transform;
		bc.cart = cart.AddComponent<TrackCart>();
		bc.lengthSlider = length.AddComponent<UISlider>();
		bc.labelRemain = new GameObject("labelRemain").AddComponent<UILabel>();
		length.AddComponent<BtnTrackLengthSlider>().buildController = bc;

		Button<BtnCreateTrack>("create");
		Button<BtnSelect>("select");
		Button<BtnTrackBender>("left").addV = new Vector3(0, -45, 0);
		Button<BtnTrackBender>("right").addV = new Vector3(0, 45, 0);
		Button<BtnTrackBender>("up").addV = new Vector3(-15, 0, 0);
		Button<BtnTrackBender>("down").addV = new Vector3(15, 0, 0);
		foreach (string type in new[] { "straight", "flat", "join", "delete" }) Button<BtnTrackBenderOther>(type).type = type;
		foreach (string type in new[] { "save", "load" }) Button<BtnOther>(type).type = type;
		BtnChallengeLevelPlay play = Button<BtnChallengeLevelPlay>("play");
		play.cart = cart;
		play.notShowObjs = play.showVrObjs = play.notShowVrObjs = new GameObject[0];
		return bc;
	}

	static Track TrackObject(string name)
	{
		GameObject go = new GameObject(name) { tag = "track" };
		go.AddComponent<HighlightableObject>();
		return go.AddComponent<Track>();
	}

	static T Button<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>Sends a message, such as Start, to every active object, as the engine does.</summary>
	public static void SendAll(string message)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) go.SendMessage(message);
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Config.type = args.Length > 0 ? args[0] : "rollerCreate";
		if (args.Length > 1 && Config.type == "challenge") Config.challengeLevelPath = args[1];
		else if (args.Length > 1) Config.prefPath = args[1];
		BuildController bc = EditorScene.Build();
		EditorScene.SendAll("Start");
		Print(bc);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ');
			if (words[0] == "length" && words.Length > 1)
			{
				UISlider.current = bc.lengthSlider;
				bc.lengthSlider.sliderValue = float.Parse(words[1], CultureInfo.InvariantCulture);
				bc.lengthSlider.gameObject.SendMessage("OnSliderChange");
			}
			else
			{
				GameObject button = GameObject.Find(words[0]);
				if (button != null) button.SendMessage("OnClick");
			}
			Print(bc);
		}
		PlayerPrefs.Save();
	}

	static void Print(BuildController bc)
	{
		Console.WriteLine("--");
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("track"))
		{
			Track t = go.GetComponent<Track>();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} start {2} end {3} length {4:F2}",
				t == bc.currentTrack ? "*" : " ", go.name, t.TrackAbsoluteStart.position, t.TrackAbsoluteEnd.position, t.Length));
		}
		if (Config.type == "challenge") Console.WriteLine(bc.labelRemain.text);
		if (bc.cart.gameObject.activeSelf) Console.WriteLine("cart " + bc.cart.transform.position);
	}
}
