/*
 * A button that starts a challenge run. It resets the cart position through BuildController before
 * activating the cart, then swaps scene objects for the chosen mode.
 */
using UnityEngine;

public class BtnChallengeLevelPlay : MonoBehaviour 
{
    public GameObject cart;
    public GameObject[] notShowObjs;
    public GameObject[] showVrObjs;
    public GameObject[] notShowVrObjs;
    public string type = "putong";

    void OnClick()
    {
        if (type == "putong")
        {
            BuildController.instant.InitCartPosition();
            cart.SetActive(true);
            for (int i = 0; i < notShowObjs.Length; i++)
            {
                notShowObjs[i].SetActive(false);
            }
        }
        else if (type == "VR")
        {
            BuildController.instant.InitCartPosition();
            cart.SetActive(true);
            for (int i = 0; i < notShowVrObjs.Length; i++)
            {
                notShowVrObjs[i].SetActive(false);
            }
            for (int i = 0; i < showVrObjs.Length; i++)
            {
                showVrObjs[i].SetActive(true);
            }
        }
    }

}
