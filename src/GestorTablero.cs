/*
 * Creates the coin held still above the board, releases it in activaMoneda, and after each round
 * restores the board UI and the coin. Win runs alongside GestorMoney.Win. With rapido set, as when
 * the coin falls below y -7, it resets the coin at once and plays the fail sound. Otherwise it
 * waits, plays the win sound, and resets the coin only if play continues. The static apostando
 * flag is set true each time a betting phase opens.
 */
using UnityEngine;
using System.Collections;

public class GestorTablero : MonoBehaviour 
{
	public GameObject 	cilindro;
	public GameObject 	moneda;
	public static bool 	apostando;
	public AudioClip	sonidowin;
	public AudioClip 	sonidofail;

	private GameObject 	panelApuesta;
	private GameObject 	coin;

	
	// Use this for initialization
	void Start () 
	{
		apostando = true;

		panelApuesta = GameObject.Find ("UIRoot/Camera/Anchor/Panel/Apuesta");

		//Se crea la moneda.
		coin = (GameObject) Instantiate(moneda);
		coin.name = "Coin";
		float posx;
		// The coin gets a random x in [-3.3, 2.7] at height 6, and with gravity off it hovers
		// until activaMoneda.
		posx = Random.Range (-3.3f,2.7f);
		coin.transform.position = new Vector3 (posx,6f,-0.5f);
		coin.rigidbody.useGravity = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//si en algun momento se cae una ficha siguiente ronda automaticamente.
		if (coin.transform.position.y < -7) 
		{
			// With rapido, Win resets the coin before its first yield, so the coin is already back
			// at y 6 on the next frame and this fires once.
			StartCoroutine (GestorMoney.Win (-1, true));
			StartCoroutine (GameObject.Find ("GestorTablero").GetComponent<GestorTablero> ().Win (-1, true));
		}
	}

	
	public void activaMoneda()
	{
		coin.rigidbody.useGravity = true;
	}

	private void resetMoneda()
	{
		float posx;
		posx = Random.Range (-3.3f,2.7f);
		coin.transform.position = new Vector3 (posx,6f,-0.5f);
		coin.rigidbody.velocity 		= new Vector3(0f,0f,0f);
		coin.rigidbody.angularVelocity 	= new Vector3(0f,0f,0f);
		coin.rigidbody.useGravity = false;
	}

	public IEnumerator Win (int cual, bool rapido)
	{

		if (rapido) 
		{
			resetMoneda();
		}
		if (!rapido) 
		{
			yield return new WaitForSeconds(1);
		}
		if (!rapido) 
		{
			AudioListener.volume = 1;
			AudioSource.PlayClipAtPoint(sonidowin, coin.transform.position);
		}
		else 
		{
			AudioListener.volume = 1;
			AudioSource.PlayClipAtPoint(sonidofail, coin.transform.position);
		}
		if (!rapido) 
		{
			yield return new WaitForSeconds(1);
		}
		GameObject[] marcos = GameObject.FindGameObjectsWithTag ("marco");
		foreach (GameObject marco in marcos) 
		{
			marco.GetComponent<UISlicedSprite> ().enabled = true;
		}
		GameObject[] botones = GameObject.FindGameObjectsWithTag ("boton");
		
		foreach (GameObject boton in botones) 
		{
			UILabel [] labels = boton.GetComponentsInChildren<UILabel> ();
			labels [0].enabled 	= true;
			int cc 				= boton.GetComponent<boton> ().cual;
			// Buttons with cual 0-6 show red slots, and buttons with 7-13 show blue slot cc - 7.
			if (cc < 7) 
			{
				labels[0].text 		= GestorMoney.moneyRed[cc].ToString () + "$"; 
			} 
			if (cc >= 7 && cc < 14) 
			{
				labels[0].text 		= GestorMoney.moneyBlue[cc - 7].ToString () + "$"; 
			}
		}
		// Betting reopens only while both balances are non-zero; otherwise GestorMoney.Win is
		// ending the match.
		if (GestorMoney.totalRed != 0 && GestorMoney.totalBlue != 0) 
		{
			panelApuesta.SetActiveRecursively (true);
			if (!rapido) 
			{
				resetMoneda();
			}
			apostando = true;
		}
	}
}
