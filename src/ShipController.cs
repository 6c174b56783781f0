/*
 * Tracks bought ships and the selected ship, both persisted in PlayerPrefs. Purchases are saved as
 * a comma-separated index list under "myShips". Start replays that list by hiding each index's
 * upShips entry and showing its downShips entry. Goumai spends gems and appends an index, and
 * SetCurrentShip moves the biaokuang marker and saves the choice under "cuShip".
 */
using UnityEngine;

public class ShipController : MonoBehaviour {

    public GameObject[] upShips;
    public GameObject[] downShips;
    public GameObject biaokuang;

    /// <summary>
    /// An in-memory copy of the "myShips" list, for example "0,2" after buying ships 0 and 2.
    /// </summary>
    private string iShips=string.Empty;

    public static ShipController instant;

    public static int currentShip=-1;

	void Start () {
        instant = this;
        iShips = PlayerPrefs.GetString("myShips", string.Empty);
        if (!iShips.Equals(string.Empty))
        {
            string[] s = iShips.Split(',');
            if (s.Length > 0)
            {
                for (int i = 0; i < s.Length; i++)
                {
                    int index=int.Parse(s[i]);
                    upShips[index].SetActive(false);
                    downShips[index].SetActive(true);              
                }             
            }
        }
        // This local shadows the static field. -1 means no ship is chosen, which leaves the marker
        // where it is and currentShip at -1.
        int currentShip = PlayerPrefs.GetInt("cuShip", -1);
        if (currentShip >= 0)
        {
            ShipController.currentShip = currentShip;
            biaokuang.transform.position = downShips[currentShip].transform.position;
        }
	}
    public bool Goumai(int index,int gem)
    {
        // Nothing changes unless UseGems reports success. That result is returned to the caller.
        bool isSuccess=SourceController.instant.UseGems(gem);
        if (isSuccess==true)
        {
            upShips[index].SetActive(false);
            downShips[index].SetActive(true);
            if (iShips.Equals(string.Empty))
            {
                // The first purchase writes just the index and later ones add ",index", so "0"
                // becomes "0,2".
                iShips = string.Empty + index;
            }
            else
            {
                iShips += "," + index;
            }
            SourceController.instant.RefreshShow();
            PlayerPrefs.SetString("myShips",iShips);
        }    
        return isSuccess;  
    }
    public void SetCurrentShip(GameObject ship)
    {
        // A ship not found in downShips is stored as -1, but the marker still moves onto it.
        int index = -1;
        for (int i = 0; i < downShips.Length; i++)
        {
            if (downShips[i] == ship)
            {
                index = i;
                break;
            }
        }
        biaokuang.transform.position = ship.transform.position;
        ShipController.currentShip = index;
        PlayerPrefs.SetInt("cuShip",index);
    }
	void Update () {
	
	}
}
