/*
 * Registers itself as the static instance in Start. Refresh(5,2) shows the rewards as "+5" coins
 * and "+2" gems.
 */
using UnityEngine;

public class MissionSuccess : MonoBehaviour
{
    public TextMesh tmCoins;
    public TextMesh tmGem;
    public static MissionSuccess instant;
	void Start ()
    {
        instant = this;
	}
    public void Refresh(int coin,int gem)
    {
        tmCoins.text = "+" + coin;
        tmGem.text = "+" + gem;
    }
	void Update ()
    {
	}
}
