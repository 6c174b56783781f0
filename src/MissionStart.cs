/*
 * Sets scaled game time to zero when its object starts. Nothing here restores it.
 */
using UnityEngine;

public class MissionStart : MonoBehaviour
{ 
    void Start ()
    {
        Time.timeScale = 0.0f;
    }
	void Update ()
    {
	
	}
}
