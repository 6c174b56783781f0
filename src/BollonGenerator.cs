/*
 * An empty component holding a public time value. Start and Update do nothing.
 */
using UnityEngine;

public class BollonGenerator : MonoBehaviour 
{
    public float time;
	void Start () 
    {
	}
	void Update () 
    {	
	}
}
