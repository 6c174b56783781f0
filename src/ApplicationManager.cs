/*
 * Exposes Application.Quit as a public method, for example for a UI button.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour {

	public void Quit(){
		Application.Quit ();
	}
}
