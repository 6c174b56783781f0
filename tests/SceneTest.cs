using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, empty PlayerPrefs and the game's first settings.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.LoadLevel("test");
		PlayerPrefs.DeleteAll();
		Config.type = "rollerCreate";
		Config.modelList.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	protected static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}
}
