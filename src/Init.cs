/*
 * Resets the shared salir and twoPlayers flags, calls a static startup method, then loads the menu
 * scene after one second.
 */
using UnityEngine;

public class Init : MonoBehaviour
{

	public static bool salir;
	public static bool twoPlayers;

	void Start ()
	{
		salir = false;
		twoPlayers = false;
		PontiflexAndroid.startRegistrationOrMultiOfferActivity ();

		Invoke ("Load", 1f);
	}

	private void Load ()
	{
		Application.LoadLevel ("menu");
	}

}
