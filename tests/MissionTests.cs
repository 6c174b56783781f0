/*
 * Tests the mission flow. A cart collects tagged targets by trigger, and finishing the required
 * task shows the success panel and pays the mission's coins and gems. The tests also cover the
 * player's health limits, the task list button, and the pause that MissionStart sets and the
 * editor lifts. The constructor builds one mission for every test: "rescue" with two targets and
 * "extra" with one, worth 10 coins and 2 gems.
 */
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
	readonly ChallengeController challenge;
	readonly Task main, side;

	public MissionTests()
	{
		// The two tasks differ in the third argument: "true" here and "false" for the side task,
		// which the first test shows success does not need.
		main = new Task("rescue", "", "true", "pick", "");
		side = new Task("extra", "", "false", "pick", "");
		main.targets.Add(new Target { name = "a", obj = new GameObject("a") { tag = "target" } });
		main.targets.Add(new Target { name = "b", obj = new GameObject("b") { tag = "target" } });
		side.targets.Add(new Target { name = "c", obj = new GameObject("c") { tag = "target" } });
		challenge = Add<ChallengeController>("challenge");
		challenge.mission = new Mission { coins = 10, gem = 2 };
		challenge.mission.tasks.AddRange(new[] { main, side });
	}

	[Fact]
	public void CartPicksUpTargetsAndMainTasksDoneIsSuccess()
	{
		MissionCart cart = Add<MissionCart>("cart");
		cart.player = new MissionPlayer();
		challenge.successPanel = new GameObject("successPanel");
		challenge.successPanel.SetActive(false);
		MissionSuccess success = Add<MissionSuccess>("success");
		(success.tmCoins, success.tmGem) = (Add<TextMesh>("tmCoins"), Add<TextMesh>("tmGem"));
		Add<SourceController>("source");
		EditorScene.SendAll("Start");

		Collider wall = Add<Collider>("wall");
		cart.gameObject.SendMessage("OnTriggerEnter", wall);
		cart.gameObject.SendMessage("OnTriggerEnter", main.targets[0].obj.AddComponent<Collider>());
		// A collider that is not a target stays in the scene, while a picked target is removed.
		Assert.NotNull(GameObject.Find("wall"));
		Assert.Null(GameObject.Find("a"));
		// One of the two rescue targets is not enough for success.
		Assert.False(challenge.successPanel.activeSelf);

		cart.gameObject.SendMessage("OnTriggerEnter", main.targets[1].obj.AddComponent<Collider>());
		Assert.True(challenge.successPanel.activeSelf);
		// The second target completes rescue. The mission's 10 coins and 2 gems are added to the
		// PlayerPrefs totals, which start at zero.
		Assert.Equal((10, 2), (PlayerPrefs.GetInt("coins", 0), PlayerPrefs.GetInt("gems", 0)));
		Assert.Equal(("+10", "+2"), (success.tmCoins.text, success.tmGem.text));
		// Success came while the side task was still open.
		Assert.False(side.isOk);
	}

	[Fact]
	public void HealthStaysBetweenZeroAndMax()
	{
		MissionPlayer player = new MissionPlayer { blood = 40, bloodSlider = Add<UISlider>("blood") };
		player.Init();
		// 40 health shows as a slider value of 0.4, which fits the maximum of 100 seen below.
		Assert.Equal(0.4f, player.bloodSlider.sliderValue, 4);
		player.DeBlood(50);
		Assert.True(player.IsZeroBlood());
		// Losing 50 from 40 stops at 0 instead of going negative.
		Assert.Equal(0, player.blood);
		player.AddBlood(150);
		// Adding 150 from 0 stops at 100, and the slider is full.
		Assert.Equal((100, 1f), (player.blood, player.bloodSlider.sliderValue));
	}

	[Fact]
	public void TaskButtonOpensAndClosesTheTaskList()
	{
		BtnTask button = Add<BtnTask>("tasks");
		button.showTasks = Add<ShowTasks>("showTasks");
		button.showTasks.panel = new GameObject("panel");
		button.showTasks.panel.SetActive(false);
		button.showTasks.label = Add<UILabel>("label");
		EditorScene.SendAll("Start");
		main.isOk = true;
		Click("tasks");
		Assert.True(button.showTasks.panel.activeSelf);
		// Done tasks are marked "√ " and open tasks get two spaces, one task per line.
		Assert.Equal("√ rescue\n  extra\n", button.showTasks.label.text);
		Click("tasks");
		Assert.False(button.showTasks.panel.activeSelf);
	}

	[Fact]
	public void MissionStartPausesAndTheEditorResumes()
	{
		Add<MissionStart>("start").gameObject.SendMessage("Start");
		// MissionStart stops time, and the editor scene's Start sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		EditorScene.Build();
		EditorScene.SendAll("Start");
		Assert.Equal(1, Time.timeScale);
	}
}
