using UnityEngine;

public class GestorTouch : MonoBehaviour 
{

	private GameObject coin;

	void Start()
	{
		coin = GameObject.Find("Coin");
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Escape abandons the match and returns to the menu.
			Application.LoadLevel ("menu");
		}
	}

	
}
