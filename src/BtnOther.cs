/*
 * On click, branches on type: it saves or loads the design through BuildController, or loads the
 * challengeMain scene; any other value does nothing.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class BtnOther : MonoBehaviour {
	public string type = string.Empty;

	void OnClick () {
		if(type == "save"){
			BuildController.instant.Save();
		}else if(type == "load"){
			BuildController.instant.Load();

		}else if(type == "toChallengeMain"){
			Loading.LoadLevel("challengeMain");

		}
	}
}
