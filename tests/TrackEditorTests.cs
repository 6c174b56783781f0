using UnityEngine;
using Xunit;
using ZenFulcrum.Track;

public class TrackEditorTests : SceneTest
{
	[Fact]
	public void CreateAppendsSelectedPieceAtTheTail()
	{
		BuildController bc = EditorScene.Build();
		EditorScene.SendAll("Start");
		GameObject.Find("create").SendMessage("OnClick");

		Track second = GameObject.Find("Track2").GetComponent<Track>();
		Assert.Same(second, bc.currentTrack);
		Assert.Same(second, bc.firstTrack.NextTrack);
		Assert.Equal(bc.firstTrack.TrackAbsoluteEnd.position, second.TrackAbsoluteStart.position);
	}
}
