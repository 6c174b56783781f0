/*
 * A button that runs the ChallengeCamera setup for mode "v", "h" or "p". The "v" and "h" modes are
 * also positioned at BuildController's current track. Other type values do nothing.
 */
using UnityEngine;

public class BtnChallengeCamera : MonoBehaviour {

    public string type = "v";
    void OnClick()
    {
        if (type == "v")
        {
            ChallengeCamera.instant.SetVObjs();
            ChallengeCamera.instant.SetVPos(BuildController.instant.currentTrack.transform.position);
        }
        else if (type == "h")
        {
            ChallengeCamera.instant.SetHObjs();
            ChallengeCamera.instant.SetHPos(BuildController.instant.currentTrack.transform.position);
        }
        else if (type == "p")
        {
            ChallengeCamera.instant.SetPObjs();
        }
    }
}
