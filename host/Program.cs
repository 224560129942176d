// The host example: it plays the engine's part through the stand-in. It loads the scenes, passes the frames,
// and turns the commands typed on standard input into touches, keys and physics events.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Escenas.Registrar ();
		Application.LoadLevel ("intro");
		Engine.Frame (0);
		Mostrar ();
		string linea;
		while (!Application.quit && (linea = Console.ReadLine ()) != null) {
			string[] p = linea.Split (' ');
			GameObject coin = GameObject.Find ("Coin");
			switch (p[0]) {
			case "click":
				GameObject.Find (p[1]).SendMessage ("OnClick");
				break;
			case "escape":
				Input.Press (KeyCode.Escape);
				break;
			case "wait":
				for (int i = (int) Math.Round (float.Parse (p[1]) * 10); i > 0; i--) Engine.Frame (0.1f);
				break;
			case "land":
				GameObject.Find ("Slot" + p[1]).SendMessage ("OnTriggerEnter", coin.GetComponent<Collider> ());
				break;
			case "fall":
				coin.transform.position = new Vector3 (0, -8, 0);
				break;
			case "bump":
				Collision choque = new Collision { transform = GameObject.Find ("Cilindro").transform };
				choque.relativeVelocity = new Vector3 (float.Parse (p[1]), 0, 0);
				coin.SendMessage ("OnCollisionEnter", choque);
				break;
			}
			Engine.Frame (0);
			Mostrar ();
		}
	}

	// What a player sees: the level and each enabled label, named after its object or its button.
	static void Mostrar ()
	{
		var labels = GameObject.all.Where (o => o.active && o.GetComponent<UILabel> () != null && o.GetComponent<UILabel> ().enabled);
		Console.WriteLine ("[" + Application.loadedLevelName + "] " + string.Join (" | ", labels.Select (o =>
			(o.name == "Label" ? o.transform.parent.gameObject.name : o.name) + " " + o.GetComponent<UILabel> ().text)));
	}
}
