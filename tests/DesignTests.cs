/*
 * Tests the roller-coaster editor's designs kept in PlayerPrefs. A design has an entry in
 * "modelList" and a JSON list of TrackPref records under its own key, and pieces are linked by
 * next and prev names. The tests cover saving, loading and rebuilding a chain, the design list
 * slots and their edit, play and create buttons, edit and play modes that load a design at Start
 * and place the cart, the play button, and upload through the Android activity. SaveChainOfThree
 * is the shared setup: it leaves model0 saved with three pieces.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZenFulcrum.Track;

public class DesignTests : SceneTest
{
	/// <summary>Builds Track, Track2 (bent left) and Track3 in the editor and saves them as model0.</summary>
	static void SaveChainOfThree()
	{
		EditorScene.Build();
		EditorScene.SendAll("Start");
		Click("create");
		// "left" acts on the newest piece, so the saved chain holds a piece that is not straight.
		Click("left");
		Click("create");
		Click("save");
	}

	[Fact]
	public void FirstSaveRegistersTheModelLaterSavesOverwriteIt()
	{
		EditorScene.Build();
		EditorScene.SendAll("Start");
		Click("create");
		Click("save");
		// The first save adds one list entry for the current scene, "roller", and stores the list
		// under "modelList" with the key "model0".
		Assert.Equal("roller", Assert.Single(Config.modelList).scene);
		Assert.Contains("\"path\":\"model0\"", PlayerPrefs.GetString("modelList", ""));
		// The pieces are stored in chain order. Their links are stored by name, so they can be
		// rebound after a rebuild.
		List<TrackPref> saved = LitJson.JsonMapper.ToObject<List<TrackPref>>(PlayerPrefs.GetString("model0", ""));
		Assert.Equal(new[] { "Track", "Track2" }, saved.ConvertAll(t => t.name));
		Assert.Equal("Track2", saved[0].next);
		Assert.Equal("Track", saved[1].prev);

		Click("create");
		Click("save");
		// A second save reuses the entry and overwrites model0, which now holds three pieces.
		Assert.Single(Config.modelList);
		Assert.Equal(3, LitJson.JsonMapper.ToObject<List<TrackPref>>(PlayerPrefs.GetString("model0", "")).Count);
	}

	[Theory]
	[InlineData("")]
	[InlineData("de-DE")]
	public void LoadRebuildsTheSavedChain(string culture)
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		SaveChainOfThree();
		// The world ends are recorded before the scene is rebuilt, so the load has to bring back
		// the geometry and not just the names.
		Vector3 end2 = Piece("Track2").TrackAbsoluteEnd.position, end3 = Piece("Track3").TrackAbsoluteEnd.position;
		BuildController bc = EditorScene.Build();
		EditorScene.SendAll("Start");
		bc.prefPath = "model0";
		// GameObject.Find returns only active objects, so hiding the new scene's own "Track" makes
		// Piece("Track") find the loaded one.
		bc.firstTrack.gameObject.SetActive(false);
		Click("load");

		Track first = Piece("Track"), second = Piece("Track2"), third = Piece("Track3");
		Assert.Same(first, bc.firstTrack);
		Assert.Same(first, bc.currentTrack);
		Assert.Same(second, first.NextTrack);
		Assert.Same(first, second.PrevTrack);
		Assert.Same(third, second.NextTrack);
		// Track3 is put where Track2 ended, and its own end comes back to where it was saved.
		Near(end2, third.transform.position);
		Near(end3, third.TrackAbsoluteEnd.position);
	}

	[Fact]
	public void LoadOfAMissingKeyLoadsNothing()
	{
		BuildController bc = EditorScene.Build();
		EditorScene.SendAll("Start");
		bc.prefPath = "model9";
		// The first load finds no model9 key, and the second finds an empty string; neither adds a
		// piece to the scene's own track.
		Click("load");
		PlayerPrefs.SetString("model9", "");
		Click("load");
		Assert.Single(GameObject.FindGameObjectsWithTag("track"));
	}

	[Fact]
	public void DesignListFillsSlotsAndOpensDesigns()
	{
		// There are two saved designs and three slots, so the third slot has nothing to show.
		PlayerPrefs.SetString("modelList", "[{\"name\":\"model0\",\"path\":\"model0\",\"scene\":\"roller\"},{\"name\":\"model1\",\"path\":\"model1\",\"scene\":\"dragon\"}]");
		LoadModelList list = Add<LoadModelList>("list");
		list.eps = new[] { Add<BtnModelEP>("ep0"), Add<BtnModelEP>("ep1"), Add<BtnModelEP>("ep2") };
		list.gameObject.SendMessage("Start");
		Assert.Equal("model1", list.eps[1].path);
		Assert.Equal("dragon", list.eps[1].scene);
		Assert.False(list.eps[2].gameObject.activeSelf);

		list.eps[1].type = "edit";
		list.eps[1].gameObject.SendMessage("OnClick");
		// Edit mode records the design's key and opens "loading". The scene that loading goes to
		// next is the design's own scene, "dragon", not the current one.
		Assert.Equal(("rollerEdit", "model1", "loading", "dragon"), (Config.type, Config.prefPath, SceneManager.GetActiveScene().name, Loading.nextScene));
		list.eps[0].type = "play";
		list.eps[0].gameObject.SendMessage("OnClick");
		Assert.Equal(("rollerPlay", "model0", "roller"), (Config.type, Config.prefPath, Loading.nextScene));
	}

	[Fact]
	public void CreateIsRefusedWhenEverySlotIsTaken()
	{
		// One saved design fills the only slot, so create has no free place.
		Config.modelList.Add(new ModelPref());
		LoadModelList list = Add<LoadModelList>("list");
		list.eps = new[] { Add<BtnModelEP>("create") };
		list.eps[0].type = "create";
		LabelShortMessage message = Add<LabelShortMessage>("message");
		message.label = Add<UILabel>("label");
		list.gameObject.SendMessage("Start");
		message.gameObject.SendMessage("Start");
		Click("create");

		Assert.Equal("you created too much!", message.label.text);
		// The click is refused with a message, and the scene stays "test", which SceneTest opened.
		Assert.Equal("test", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void EditLoadsTheDesignAndRideSetsTheCartOnIt()
	{
		SaveChainOfThree();
		Config.type = "rollerEdit";
		Config.prefPath = "model0";
		BuildController bc = EditorScene.Build();
		Track own = bc.firstTrack;
		EditorScene.SendAll("Start");
		// At Start in rollerEdit mode, the scene's own first track is hidden and model0 is loaded
		// in its place. The tag count sees only active objects, so it is three.
		Assert.False(own.gameObject.activeSelf);
		Assert.Same(Piece("Track"), bc.currentTrack);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("track").Length);

		Config.type = "rollerPlay";
		bc = EditorScene.Build();
		bc.cart.transform.position = new Vector3(3, 0, 4);
		EditorScene.SendAll("Start");
		Assert.Same(Piece("Track"), bc.cart.CurrentTrack);
		// In rollerPlay mode the cart is put on the loaded first piece. It moves from (3,0,4) to
		// (0,0,4): x goes to 0 and z stays 4.
		Near(new Vector3(0, 0, 4), bc.cart.transform.position);
	}

	[Fact]
	public void PlayPutsTheCartAtTheStartAndSwitchesObjects()
	{
		BuildController bc = EditorScene.Build();
		EditorScene.SendAll("Start");
		BtnChallengeLevelPlay play = GameObject.Find("play").GetComponent<BtnChallengeLevelPlay>();
		GameObject editor = new GameObject("editor"), vrEditor = new GameObject("vrEditor"), vr = new GameObject("vr");
		vr.SetActive(false);
		play.notShowObjs = new[] { editor };
		play.notShowVrObjs = new[] { vrEditor };
		play.showVrObjs = new[] { vr };
		bc.cart.transform.position = new Vector3(1, 2, -4);
		Click("play");
		Assert.True(bc.cart.gameObject.activeSelf);
		// Play shows the cart and moves it to the origin from wherever it was.
		Near(Vector3.zero, bc.cart.transform.position);
		// Without a type, play hides only notShowObjs; the VR lists are left as they were.
		Assert.Equal((false, true, false), (editor.activeSelf, vrEditor.activeSelf, vr.activeSelf));

		editor.SetActive(true);
		bc.cart.transform.position = new Vector3(1, 2, -4);
		play.type = "VR";
		play.gameObject.SendMessage("OnClick");
		Near(Vector3.zero, bc.cart.transform.position);
		// With type "VR", notShowVrObjs are hidden and showVrObjs are shown, while editor stays as
		// it was set.
		Assert.Equal((true, false, true), (editor.activeSelf, vrEditor.activeSelf, vr.activeSelf));
	}

	[Fact]
	public void UploadSendsTheDesignToTheActivityOnAndroidOnly()
	{
		EditorScene.Build();
		EditorScene.SendAll("Start");
		Click("create");
		BtnModelUpdate upload = Add<BtnModelUpdate>("upload");
		upload.gameObject.SendMessage("OnClick");
		// Off Android, upload makes no call on the Java side.
		Assert.Empty(AndroidJavaObject.calls);

		Application.platform = RuntimePlatform.Android;
		upload.gameObject.SendMessage("OnClick");
		var call = Assert.Single(AndroidJavaObject.calls);
		Assert.Equal("updateModel", call.method);
		UpdateData data = LitJson.JsonMapper.ToObject<UpdateData>((string)call.args[0]);
		Assert.Equal("roller", data.scene);
		// The single updateModel call carries the design as UpdateData JSON: its scene and the two
		// pieces by name.
		Assert.Equal(new[] { "Track", "Track2" }, data.tps.ConvertAll(t => t.name));
	}
}
