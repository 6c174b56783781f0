using UnityEngine;

/// <summary>
/// Holds the level's mission, checks its tasks and pays the reward on success.
/// </summary>
public class ChallengeController : MonoBehaviour {
	public static ChallengeController instant;
	public Mission mission;
	public GameObject successPanel;

	void Start () {
		instant = this;
	}
	/// <summary>
	/// A task is done when all its targets have been picked up (their objects destroyed); returns
	/// whether every main task is done.
	/// </summary>
	public bool SetTasksOk(){
		bool isMainOk = true;
		foreach(Task task in mission.tasks){
			task.isOk = true;
			foreach(Target target in task.targets){
				if(target.obj != null){
					task.isOk = false;
				}
			}
			if(task.isMain && !task.isOk){
				isMainOk = false;
			}
		}
		return isMainOk;
	}
	public void Success(){
		successPanel.SetActive(true);
		SourceController.instant.AddCoins(mission.coins);
		SourceController.instant.AddGems(mission.gem);
		MissionSuccess.instant.Refresh(mission.coins, mission.gem);
	}
}
