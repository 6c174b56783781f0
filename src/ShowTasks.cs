using UnityEngine;

/// <summary>
/// Opens or closes the task list; opening writes the mission's tasks, the done ones marked.
/// </summary>
public class ShowTasks : MonoBehaviour {
	public GameObject panel;
	public UILabel label;

	public void SetShow(){
		bool show = !panel.activeSelf;
		panel.SetActive(show);
		if(show){
			string text = string.Empty;
			foreach(Task task in ChallengeController.instant.mission.tasks){
				text += (task.isOk ? "√ " : "  ") + task.name + "\n";
			}
			label.text = text;
		}
	}
}
