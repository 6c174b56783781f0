/*
 * Flips this GameObject between active and inactive, based on its own activeSelf.
 */
using UnityEngine;

public class ActiveStateToggler : MonoBehaviour {
	public void ToggleActive() {
		gameObject.SetActive(!gameObject.activeSelf);
	}
}
