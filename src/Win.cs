/*
 * Entering this trigger settles the round for slot cual by starting both the money and board Win
 * coroutines without rapido.
 */
using UnityEngine;

public class Win : MonoBehaviour 
{
	public int 				cual;

	
	void OnTriggerEnter (Collider other)
	{
		StartCoroutine (GestorMoney.Win (cual, false));
		StartCoroutine (GameObject.Find ("GestorTablero").GetComponent<GestorTablero> ().Win (cual, false));
	}
}
