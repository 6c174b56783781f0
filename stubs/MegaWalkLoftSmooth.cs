// Stand-in for MegaFiers' MegaWalkLoftSmooth (plain): the walker's speed.
using UnityEngine;

public class MegaWalkLoftSmooth : MonoBehaviour
{
	public float speed;
}
