/*
 * On click, opens an ad through AdController.OpenRandomAd.
 */
using UnityEngine;

public class BtnRandomAd : MonoBehaviour {

	void OnClick () {
		AdController.OpenRandomAd();
	}
}
