/*
 * The first Escape sets Init.salir and calls sacaAnuncio; the next Escape quits.
 */
using UnityEngine;

public class GestorTouchMenu : MonoBehaviour
{

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!Init.salir) {
				Init.salir = true;
				AppbrainPlugin.sacaAnuncio ();
			} else {
				Debug.Log (string.Empty);
				Application.Quit ();
			}

		}
	}
}
