/*
 * On click, calls SetShow on the assigned showTasks, which must be set for the click to work.
 */
using UnityEngine;

public class BtnTask : MonoBehaviour {
	public ShowTasks showTasks;
	void OnClick () {
		showTasks.SetShow();
	}
}
