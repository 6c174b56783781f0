/*
 * Holds an inspector-set prefab array. Start and Update do nothing.
 */
using UnityEngine;

public class PrefabList : MonoBehaviour 
{
    public  GameObject[] prefabs;
	void Start ()
    {
	}
	void Update () 
    {
	}
}
