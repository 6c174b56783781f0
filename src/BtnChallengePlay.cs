/*
 * A button that stores challenge type, level path and level index in static Config, then loads
 * scene through Loading.
 */
using UnityEngine;

public class BtnChallengePlay : MonoBehaviour 
{
    public string path;
    public int levelIndex=1;
    public string scene;
    void OnClick()
    {
        Config.type = "challenge";
        Config.challengeLevelPath = path;
        Config.challengeCurrentLevel = levelIndex;
        Loading.LoadLevel(scene);
    }
}
