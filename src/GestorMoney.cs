/*
 * Holds the red and blue balances and seven bet slots per colour in static fields that
 * GestorTablero also reads, and settles each round in Win. Start sets both balances to 100 and
 * clears every slot. Win is started as a coroutine by Win.OnTriggerEnter and GestorTablero.Update;
 * it pays out, and it ends the match when a balance reaches zero.
 */
using UnityEngine;
using System.Collections;

public class GestorMoney : MonoBehaviour 
{
	public static 	int 	totalRed;
	public static	int 	totalBlue;

	public static 	int[] 	moneyRed = new int[7];
	public static	int[] 	moneyBlue = new int[7];

	public UILabel			mensaje;

	// Use this for initialization
	void Start () 
	{
		totalRed 	= 100;
		totalBlue	= 100;
		for (int i = 0; i < 7; i++) 
		{
			moneyRed [i] = 0;
			moneyBlue[i] = 0;
		}
	}

	public static int totalApuestaRed ()
	{
		int resultado = 0;
		for (int i = 0; i < 7; i++) 
		{
			resultado += moneyRed [i];
		}
		return resultado;
	}

	public static int totalApuestaBlue ()
	{
		int resultado = 0;
		for (int i = 0; i < 7; i++) 
		{
			resultado += moneyBlue [i];
		}
		return resultado;
	}


	public static IEnumerator Win (int cual, bool rapido)
	{
		if (!rapido) 
		{
			yield return new WaitForSeconds(2);
		}
		if (cual != -1) 
		{
			// All stakes are taken off and the winning slot pays back double: with a balance of
			// 100, 10 bet on slot 2 and 5 on slot 4, cual 2 gives 100 - 15 + 20 = 105.
			totalRed 	= totalRed - totalApuestaRed () + moneyRed [cual] * 2;
			totalBlue 	= totalBlue - totalApuestaBlue () + moneyBlue [cual] * 2;
		} 
		else 
		{
			// A cual of -1 means no slot won, so every stake is lost.
			totalRed 	-= totalApuestaRed ();
			totalBlue 	-= totalApuestaBlue ();
		}
		for (int i = 0; i < 7; i++) 
		{
			moneyRed 	[i] = 0;
			moneyBlue	[i] = 0;
		}

		if (totalRed == 0 || totalBlue == 0) 
		{
			Debug.Log ("se acabo");
			string mensa = " ";
			if (totalRed == 0 && totalBlue == 0) {
				mensa = "Both lose!";
			}
			if (totalRed == 0 && totalBlue != 0) {
				mensa = "Red lose!";
			}
			if (totalRed != 0 && totalBlue == 0) {
				mensa = "Blue lose!";
			}
			// The coroutine is static and has no instance, so it finds the scene object named
			// GestorMoney to reach its mensaje label.
			GameObject.Find ("GestorMoney").GetComponent<GestorMoney> ().mensaje.text = mensa;
			GameObject.Find ("GestorMoney").GetComponent<GestorMoney> ().mensaje.enabled = true;
			yield return new WaitForSeconds(3);
			Application.LoadLevel ("menu");
		}
	}
}
