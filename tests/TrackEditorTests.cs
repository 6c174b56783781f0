/*
 * Drives a track-building editor scene through its buttons and sliders, then checks the chain of
 * track pieces, the selection and its highlight, and the camera follow object. xUnit creates a new
 * instance for each test, so each test gets a scene freshly built by the constructor. Pieces are
 * looked up by the names Track, Track2 and Track3, in the order the create clicks made them.
 */
using UnityEngine;
using Xunit;
using ZenFulcrum.Track;

public class TrackEditorTests : SceneTest
{
	/// <summary>
	/// Controller of the built scene; every test reads its first and current track to check the
	/// chain.
	/// </summary>
	readonly BuildController bc;

	public TrackEditorTests()
	{
		bc = EditorScene.Build();
		// Start is sent only after the whole scene exists, so the setup that the later clicks
		// depend on has run.
		EditorScene.SendAll("Start");
	}

	[Fact]
	public void CreateFollowsTheChainAndExtendsOnlyTheTail()
	{
		Click("create");
		Track second = Piece("Track2");
		Assert.Same(second, bc.currentTrack);
		Assert.Same(second, bc.firstTrack.NextTrack);
		Assert.Equal(bc.firstTrack.TrackAbsoluteEnd.position, second.TrackAbsoluteStart.position);

		Click("create");
		Track third = Piece("Track3");
		Assert.Same(second, third.PrevTrack);
		Near(second.TrackAbsoluteEnd.position, third.TrackAbsoluteStart.position);

		// With a piece that is not the tail selected, create adds nothing, so the count stays at
		// the three pieces made so far.
		bc.SetCurrentTrack(bc.firstTrack);
		Click("create");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("track").Length);
	}

	[Fact]
	public void SelectStepsWrapsLightsAndFollows()
	{
		Click("create");
		Click("create");
		// With the tail selected, select wraps round to the first piece, and only that piece is
		// lit.
		Click("select");
		Assert.Same(bc.firstTrack, bc.currentTrack);
		Assert.True(bc.firstTrack.GetComponent<HighlightableObject>().isOn);
		Assert.False(Piece("Track3").GetComponent<HighlightableObject>().isOn);

		Click("select");
		Track second = Piece("Track2");
		Assert.Same(second, bc.currentTrack);
		// The slider shows length times 0.02, so a length of 50 reads as 1.0.
		Assert.Equal(second.Length * 0.02f, bc.lengthSlider.sliderValue, 4);
		Near(second.transform.position, bc.followObj.position);
	}

	[Fact]
	public void BendTurnsTheEndAndMovesTheNextStart()
	{
		Click("create");
		bc.SetCurrentTrack(bc.firstTrack);
		Click("left");

		SimpleTransform end = bc.firstTrack.TrackAbsoluteEnd;
		Near(Quaternion.Euler(0, -45, 0) * Vector3.forward, end.rotation * Vector3.forward);
		Near(new Vector3(-3.5355f, 0, 8.5355f), end.position);
		Near(end.position, Piece("Track2").TrackAbsoluteStart.position);
	}

	[Fact]
	public void StraightAndFlatReshapeTheEnd()
	{
		Click("left");
		float length = bc.currentTrack.Length;
		Click("straight");
		Near(new Vector3(0, 0, length), bc.currentTrack.TrackEnd.position);
		Near(Vector3.forward, bc.currentTrack.TrackEnd.rotation * Vector3.forward);
		Assert.Equal(length, bc.currentTrack.Length, 3);

		// Tilting the end gives flat a pitch to level; only the forward direction is compared.
		bc.currentTrack.endTransform.rotation = Quaternion.Euler(-20, 50, 0);
		Click("flat");
		Near(Quaternion.Euler(0, 45, 0) * Vector3.forward, bc.currentTrack.endTransform.rotation * Vector3.forward);
	}

	[Fact]
	public void JoinClosesTheLoopFromTheTail()
	{
		Click("create");
		Click("join");

		Track tail = Piece("Track2");
		Assert.Same(bc.firstTrack, tail.NextTrack);
		Assert.Same(tail, bc.firstTrack.PrevTrack);
		Near(bc.firstTrack.transform.position, tail.TrackAbsoluteEnd.position);
	}

	[Fact]
	public void DeleteRemovesOnlyTheTail()
	{
		Click("create");
		Click("create");
		// The first select wraps from the tail to the first piece, so this delete must leave it in
		// place.
		Click("select");
		Click("delete");
		Assert.NotNull(GameObject.Find("Track"));
		Click("select");
		Click("delete");
		Assert.NotNull(GameObject.Find("Track2"));

		// The third select reaches the tail; deleting it hands the selection back to Track2, which
		// then has no next piece.
		Click("select");
		Click("delete");
		Assert.Null(GameObject.Find("Track3"));
		Assert.Same(Piece("Track2"), bc.currentTrack);
		Assert.Null(bc.currentTrack.NextTrack);
	}

	[Fact]
	public void LengthSliderSetsLengthAndKeepsTheChainJoined()
	{
		Click("create");
		bc.SetCurrentTrack(bc.firstTrack);
		// The slider handler is run through UISlider.current, so it is set before the change
		// message is sent.
		UISlider.current = bc.lengthSlider;
		bc.lengthSlider.sliderValue = 0.5f;
		bc.lengthSlider.gameObject.SendMessage("OnSliderChange");

		// A value of 0.5 gives 0.5 / 0.02 = 25, the inverse of the display scale.
		Assert.Equal(25, bc.firstTrack.Length, 3);
		Near(bc.firstTrack.TrackAbsoluteEnd.position, Piece("Track2").TrackAbsoluteStart.position);
	}

	[Fact]
	public void CameraSlidersTurnTheFollowObject()
	{
		BtnCameraRotSlider lr = Add<BtnCameraRotSlider>("lr"), ud = Add<BtnCameraRotSlider>("ud");
		lr.followObj = ud.followObj = bc.followObj;
		ud.type = "UD";
		UISlider.current = Add<UISlider>("slider");
		// The left-right slider at 0.75 gives a yaw of 90, and the up-down slider at 0.25 gives a
		// pitch of 337.5.
		UISlider.current.sliderValue = 0.75f;
		lr.gameObject.SendMessage("OnSliderChange");
		UISlider.current.sliderValue = 0.25f;
		ud.gameObject.SendMessage("OnSliderChange");

		Near(new Vector3(337.5f, 90, 0), bc.followObj.rotation.eulerAngles);
	}
}
