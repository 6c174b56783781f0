/*
 * Base class for the scene tests. Helpers find and click buttons, fetch pieces, compare vectors,
 * and add components on new objects. The tests share static state (Config, PlayerPrefs, Time, the
 * recorded Android calls), so the assembly attribute runs them one at a time.
 */
using System.Globalization;
using UnityEngine;
using Xunit;
using ZenFulcrum.Track;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, empty PlayerPrefs and the game's first settings.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.LoadLevel("test");
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.DeleteAll();
		Config.type = "rollerCreate";
		Config.modelList.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		AndroidJavaObject.calls.Clear();
		AndroidJavaObject.replies.Clear();
		// A fixed frame time keeps amounts that depend on time the same in every run.
		Time.deltaTime = 0.02f;
		GUILayout.pressed = null;
	}

	protected static void Click(string button)
	{
		// Find sees only active objects, so a hidden button here gives a null reference instead of
		// a click.
		GameObject.Find(button).SendMessage("OnClick");
	}

	protected static Track Piece(string name)
	{
		return GameObject.Find(name).GetComponent<Track>();
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		// Vectors count as equal within 0.001 units, which absorbs float error from rotations and
		// curves.
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
	}

	protected static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}
}
