/*
 * Covers challenge mode: starting a level from its button through the loading scene, the cap on
 * how many pieces may be added, the camera views that follow the building, and the level tools
 * that print JSON. Level() sets Config before EditorScene.Build, so the scene is built as
 * challenge level 1. Output() captures what a call writes to the console so the printed JSON can
 * be parsed or compared.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ChallengeTests : SceneTest
{
	static BuildController Level()
	{
		// Config is set before Build so the scene is built in challenge mode for this level path.
		Config.type = "challenge";
		Config.challengeLevelPath = "challenge/alien/1";
		return EditorScene.Build();
	}

	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// Console.Out is put back in finally, so a throwing action cannot leave later tests
		// writing into this StringWriter.
		try { action(); } finally { Console.SetOut(console); }
		// Trim drops the trailing newline a WriteLine adds, so the text compares equal to the
		// trimmed level file.
		return output.ToString().Trim();
	}

	[Theory]
	[InlineData("")]
	[InlineData("de-DE")]
	public void PlayingALevelPlacesItsTargetsAndFirstTrack(string culture)
	{
		// The empty name is the invariant culture, and de-DE writes decimals with a comma, so the
		// 5.5 target height below must come out the same under both.
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		BtnChallengePlay button = Add<BtnChallengePlay>("level");
		(button.path, button.levelIndex, button.scene) = ("challenge/alien/1", 2, "alien");
		button.gameObject.SendMessage("OnClick");
		// The click only records the level in Config and opens "loading"; the Start of Loading
		// then opens the level's own scene, "alien".
		Assert.Equal(("challenge", "challenge/alien/1", 2, "loading"), (Config.type, Config.challengeLevelPath, Config.challengeCurrentLevel, SceneManager.GetActiveScene().name));
		Add<Loading>("loading").gameObject.SendMessage("Start");
		Assert.Equal("alien", SceneManager.GetActiveScene().name);

		BuildController bc = EditorScene.Build();
		EditorScene.SendAll("Start");
		GameObject[] targets = GameObject.FindGameObjectsWithTag("target");
		// The level file gives three targets; only the second one's place and scale are checked.
		Assert.Equal(3, targets.Length);
		Near(new Vector3(30, 5.5f, 0), targets[1].transform.position);
		Near(new Vector3(2, 2, 2), targets[1].transform.localScale);
		Near(new Vector3(5, 2, 0), bc.firstTrack.transform.position);
		Near(new Vector3(15, 2, 0), bc.firstTrack.TrackAbsoluteEnd.position);
		Assert.Same(bc.firstTrack, bc.currentTrack);
		// Five pieces remain because none have been added yet.
		Assert.Equal("Remain:5", bc.labelRemain.text);
	}

	[Fact]
	public void CapCountsAddedPiecesOnlyInChallenge()
	{
		BuildController bc = Level();
		EditorScene.SendAll("Start");
		// With a cap of 2, the first create leaves 1 and the second leaves 0.
		bc.maxTrackCount = 2;
		Click("create");
		Assert.Equal("Remain:1", bc.labelRemain.text);
		Click("create");
		Assert.Equal("Remain:0", bc.labelRemain.text);
		Click("create");
		// The third create is refused, so there are three tracks: the level's first track and the
		// two added ones.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("track").Length);
		Click("delete");
		// Deleting a piece frees its place in the count again.
		Assert.Equal("Remain:1", bc.labelRemain.text);

		Config.type = "rollerCreate";
		Click("create");
		Click("create");
		// In rollerCreate mode there is no cap: the two tracks left after the delete plus two new
		// ones make 4.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("track").Length);
	}

	[Fact]
	public void ViewsSwitchObjectsAndCentreTheCameras()
	{
		BuildController bc = Level();
		ChallengeCamera cameras = Add<ChallengeCamera>("cameras");
		GameObject v = new GameObject("v"), h = new GameObject("h"), p = new GameObject("p");
		(cameras.vObjs, cameras.hObjs, cameras.pObjs) = (new[] { v }, new[] { h }, new[] { p });
		cameras.vCamera = new GameObject("vCamera").transform;
		// Pitched 90 degrees about x so that it looks straight down.
		cameras.vCamera.rotation = Quaternion.Euler(90, 0, 0);
		cameras.hCamera = new GameObject("hCamera").transform;
		EditorScene.SendAll("Start");
		cameras.vCamera.position = new Vector3(0, 50, 0);
		cameras.hCamera.position = new Vector3(0, 0, -30);
		Click("create");
		// After one create, both cameras move to x 15. The top camera keeps its height of 50, and
		// the side camera keeps its z of -30 and goes to height 2.
		Near(new Vector3(15, 50, 0), cameras.vCamera.position);
		Near(new Vector3(15, 2, -30), cameras.hCamera.position);

		foreach (string type in new[] { "v", "h", "p" }) Add<BtnChallengeCamera>("view" + type).type = type;
		// Both cameras are sent to the same wrong place, so each view button has to re-centre its
		// own camera.
		cameras.vCamera.position = cameras.hCamera.position = new Vector3(0, 50, -30);
		Click("viewv");
		// Each view button shows only its own object group and hides the other two.
		Assert.Equal((true, false, false), (v.activeSelf, h.activeSelf, p.activeSelf));
		Near(new Vector3(15, 50, 0), cameras.vCamera.position);
		Click("viewh");
		Assert.Equal((false, true, false), (v.activeSelf, h.activeSelf, p.activeSelf));
		Near(new Vector3(15, 2, -30), cameras.hCamera.position);
		Click("viewp");
		Assert.Equal((false, false, true), (v.activeSelf, h.activeSelf, p.activeSelf));
	}

	[Fact]
	public void LevelToolsPrintTheTargetsAndTheLevelFile()
	{
		GameObject target = new GameObject("target") { tag = "target" };
		target.transform.position = new Vector3(1, 2, 3);
		BtnGetTargetJson tools = Add<BtnGetTargetJson>("tools");
		GUILayout.pressed = "Get Json";
		// With "Get Json" pressed, OnGUI prints the tagged targets as JSON. Parsing that back as a
		// ChallengeLevel checks both its shape and the target's position.
		ChallengeLevel level = LitJson.JsonMapper.ToObject<ChallengeLevel>(Output(() => tools.gameObject.SendMessage("OnGUI")));
		Near(target.transform.position, BuildController.ToVector3(Assert.Single(level.targets).position));

		GUILayout.pressed = "LoadJson";
		// With "LoadJson" pressed, OnGUI prints the level file as it is stored under Resources
		// next to the test binaries.
		Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/challenge/alien/1.json")).Trim(), Output(() => tools.gameObject.SendMessage("OnGUI")));
	}
}
