/*
 * Tests the smaller scripts one by one: scene changes through buttons and the loading scenes,
 * quitting, the networked Client, speed set by height, the PlayMaker RandomVelocity action, colour
 * changes, the slider percent, window tilt, the active toggle, child images and the XML scene
 * export. Loaded<T> writes a scene change as "loader>target": the scene a button opened, then the
 * scene its loader went on to.
 */
using System;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SmallScriptTests : SceneTest
{
	static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}

	/// <summary>Sends Start to the loader of the scene now open, which opens the target.</summary>
	static string Loaded<T>() where T : Loading, new()
	{
		string loader = Scene();
		Add<T>("loader").gameObject.SendMessage("Start");
		return loader + ">" + Scene();
	}

	[Fact]
	public void ScenesChangeThroughTheLoaders()
	{
		BtnNextLevel next = Add<BtnNextLevel>("next");
		(next.type, next.nextLevel) = ("rollerCreate", "roller");
		Config.type = "challenge";
		next.gameObject.SendMessage("OnClick");
		// BtnNextLevel sets its type in Config and goes through "loading" to nextLevel.
		Assert.Equal(("rollerCreate", "loading>roller"), (Config.type, Loaded<Loading>()));
		next.type = "";
		next.gameObject.SendMessage("OnClick");
		// An empty type leaves Config.type unchanged.
		Assert.Equal("rollerCreate", Config.type);

		Add<BtnOther>("other").type = "toChallengeMain";
		Click("other");
		Assert.Equal("loading>challengeMain", Loaded<Loading>());
		Add<BtnExit>("exit").nextScene = "menu";
		Click("exit");
		// Exit buttons with a scene go through "loading2" instead of "loading".
		Assert.Equal("loading2>menu", Loaded<Loading2>());
		Add<ExitOnBack>("back").nextScene = "menu";
		Input.keysDown.Add(KeyCode.Escape);
		GameObject.Find("back").SendMessage("Update");
		// Escape is cleared again so later Updates do not see it.
		Input.keysDown.Clear();
		Assert.Equal("loading2>menu", Loaded<Loading2>());
		ChangeModel change = Add<ChangeModel>("change");
		change.tm = Add<TextMesh>("language");
		EditorScene.SendAll("Start");
		// ChangeModel's text shows the system language's enum name.
		Assert.Equal(Application.systemLanguage.ToString(), change.tm.text);
		Click("change");
		Assert.Equal("loading2>Dragon", Loaded<Loading2>());
	}

	[Fact]
	public void ExitsWithNoSceneAndTheManagerQuit()
	{
		// Each way of leaving is tried in turn on a fresh flag: an exit button and back key with
		// no scene, and the manager's Quit.
		foreach (Action quit in new Action[] {
			() => Add<BtnExit>("exit").gameObject.SendMessage("OnClick"),
			() => { Input.keysDown.Add(KeyCode.Escape); Add<ExitOnBack>("back").gameObject.SendMessage("Update"); Input.keysDown.Clear(); },
			() => Add<ApplicationManager>("manager").Quit() })
		{
			Application.quitAsked = false;
			quit();
			Assert.True(Application.quitAsked);
		}
	}

	/// <summary>Delivers an RPC from sender as the network does.</summary>
	static void Rpc(Client client, string method, string message, int sender)
	{
		// The RPC handlers are non-public instance methods, so they are found by reflection and
		// given the message and the sender's player number.
		typeof(Client).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.Invoke(client, new object[] { message, new NetworkMessageInfo { sender = new NetworkPlayer(sender) } });
	}

	[Fact]
	public void ClientMovesByInputAndMessagesAndConnects()
	{
		Client client = Add<Client>("client");
		client.trans = new GameObject("player").transform;
		GameObject cube0 = new GameObject("Cube0"), cube1 = new GameObject("Cube1");
		EditorScene.SendAll("Start");
		(Input.axes["Horizontal"], Input.axes["Vertical"]) = (-1, 1);
		client.gameObject.SendMessage("Update");
		Input.axes.Clear();
		// One Update with Horizontal -1 turns the player 2 degrees, to a yaw of 358, and moves it
		// 0.4 along its new forward.
		Assert.Equal(358, client.trans.rotation.eulerAngles.y, 3);
		Vector3 start = client.trans.forward * 0.4f;
		Near(start, client.trans.position);
		Rpc(client, "RequestMessage", "keycodeU", 0);
		client.gameObject.SendMessage("Update");
		client.gameObject.SendMessage("Update");
		// Message "keycodeU" from player 0 keeps the player moving 0.4 each Update, so two Updates
		// add 0.8.
		Near(start + client.trans.forward * 0.8f, client.trans.position);

		Rpc(client, "RequestMove", "up", -1);
		// A move from sender -1 steers Cube0: "up" moves it 0.2 along z.
		Near(new Vector3(0, 0, 0.2f), cube0.transform.position);
		Rpc(client, "RequestMove", "left", 1);
		// Sender 1 steers Cube1: "left" turns it to a yaw of 2.
		Assert.Equal(2, cube1.transform.rotation.eulerAngles.y, 3);

		(GUILayout.typed, GUILayout.pressed) = ("localhost", "connect the server");
		client.gameObject.SendMessage("OnGUI");
		// Connecting uses the typed address on port 10000 and saves the address under "serverIp".
		Assert.Equal(("localhost", 10000, "localhost"), (Network.connectedIp, Network.connectedPort, PlayerPrefs.GetString("serverIp", "")));
		Network.connectedIp = GUILayout.typed = null;
		Client later = Add<Client>("later");
		later.gameObject.SendMessage("Start");
		// GUILayout.pressed is still set, and nothing is typed, so the new client's OnGUI connects
		// using the address its Start read from PlayerPrefs.
		later.gameObject.SendMessage("OnGUI");
		Assert.Equal("localhost", Network.connectedIp);
	}

	[Fact]
	public void SpeedFollowsHeight()
	{
		MySpeedController speed = Add<MySpeedController>("speed");
		speed.cube = Add<MegaWalkLoftSmooth>("walker");
		speed.gameObject.SendMessage("Update");
		// At height 0 the walker's speed is about 23, and at height 37 it is 10.
		Assert.Equal(23.0f, speed.cube.speed, 1);
		speed.cube.transform.position = new Vector3(0, 37, 0);
		speed.gameObject.SendMessage("Update");
		Assert.Equal(10f, speed.cube.speed, 4);
	}

	[Fact]
	public void RandomVelocityPointsIntoTheBoxAtSpeed()
	{
		RandomVelocity action = new RandomVelocity();
		action.Reset();
		(action.v1, action.v2, action.speed, action.storeResult) = (new Vector3(0, 0, 2), new Vector3(10, 0, 2), 5f, new FsmVector3());
		for (int i = 0; i < 100; i++)
		{
			action.OnEnter();
			Vector3 v = action.storeResult.Value;
			Assert.Equal(5, v.magnitude, 3);
			Assert.True(v.x > 0 && Math.Abs(v.y / v.x) <= 1 / 9f && Math.Abs(v.z / v.x) <= 1 / 9f);
		}
		// OnEnter finishes the action at once.
		Assert.True(action.Finished);
	}

	[Fact]
	public void ChangeColorSetsAChannelOrARandomColour()
	{
		ChangeColor ball = Add<ChangeColor>("ball");
		Renderer renderer = ball.gameObject.AddComponent<Renderer>();
		ball.SetGreen(0.5f);
		// SetGreen changes only the green channel of the white material colour.
		Assert.Equal(new Color(1, 0.5f, 1), renderer.material.color);
		renderer.material.color = new Color(0, 0, 0, 0);
		ball.OnPointerClick(new PointerEventData());
		// A click gives a random colour, but always with full alpha.
		Assert.Equal(1, renderer.material.color.a);

		ChangeColor lamp = Add<ChangeColor>("lamp");
		Light light = lamp.gameObject.AddComponent<Light>();
		lamp.SetBlue(0.25f);
		// On an object with a Light, the light's colour is changed instead.
		Assert.Equal(new Color(1, 1, 0.25f), light.color);
	}

	[Fact]
	public void SliderValueShowsAsRoundedPercent()
	{
		ShowSliderValue show = Add<ShowSliderValue>("percent");
		show.gameObject.AddComponent<Text>();
		show.UpdateLabel(0.456f);
		// 0.456 becomes 45.6 percent, which rounds to "46%".
		Assert.Equal("46%", show.GetComponent<Text>().text);
	}

	[Fact]
	public void WindowTiltsTowardsTheMouseFromItsStart()
	{
		TiltWindow window = Add<TiltWindow>("window");
		window.transform.rotation = Quaternion.Euler(0, 30, 0);
		window.gameObject.SendMessage("Start");
		Input.mousePosition = new Vector3(Screen.width, Screen.height / 2f, 0);
		Time.deltaTime = 0.2f;
		window.gameObject.SendMessage("Update");
		window.gameObject.SendMessage("Update");
		// The start yaw of 30 is kept as the base. With the mouse at the right edge, two 0.2
		// second Updates turn the window to 35.
		Assert.Equal(35, window.transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void ToggleTwiceRestoresTheState()
	{
		ActiveStateToggler toggler = Add<ActiveStateToggler>("toggler");
		toggler.ToggleActive();
		Assert.False(toggler.gameObject.activeSelf);
		toggler.ToggleActive();
		// Toggling twice brings the object back to active.
		Assert.True(toggler.gameObject.activeSelf);
	}

	[Fact]
	public void PointsAreSixteenChildImages()
	{
		NewBehaviourScript points = Add<NewBehaviourScript>("points");
		points.transform.position = new Vector3(1, 2, 3);
		points.gameObject.SendMessage("Awake");
		Image[] images = UnityEngine.Object.FindObjectsOfType(typeof(Image)).Cast<Image>().ToArray();
		Assert.Equal(16, images.Length);
		Assert.All(images, i => Assert.Same(points.transform, i.transform.parent));
		// Awake makes 16 Image children, all at the parent's position.
		Assert.All(images, i => Near(points.transform.position, i.transform.position));
	}

	[Fact]
	public void ExportWritesTheSceneAndItsRootObjects()
	{
		// dataPath points at a new temporary folder, and StreamingAssets has to exist there before
		// the export writes my.xml into it.
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(Application.dataPath, "StreamingAssets"));
		GameObject root = new GameObject("root"), hidden = new GameObject("hidden");
		new GameObject("child").transform.parent = root.transform;
		hidden.SetActive(false);
		Add<BtnTest>("export");
		Click("export");
		string xml = File.ReadAllText(Path.Combine(Application.dataPath, "StreamingAssets/my.xml"));
		Assert.Contains("<scenes name=\"Assets/test.unity\">", xml);
		Assert.Contains("<gameObject name=\"root\" />", xml);
		Assert.Contains("<gameObject name=\"export\" />", xml);
		Assert.DoesNotContain("child", xml);
		// The XML names the scene by its asset path and lists active root objects only, so the
		// child and the hidden root are left out.
		Assert.DoesNotContain("hidden", xml);
	}
}
