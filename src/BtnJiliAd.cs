/*
 * On click, opens an ad through AdController.OpenJiliAd.
 */
using UnityEngine;

public class BtnJiliAd : MonoBehaviour {

	void OnClick () {
		AdController.OpenJiliAd();
	}
}
