// The scenes that the editor would hold, built in code and registered with the stand-in's level loading:
// objects named, tagged and joined as the scripts look them up. Clips are named placeholders; there is no art.
using UnityEngine;

public static class Escenas
{
	public const string juego = "juego";

	public static void Registrar ()
	{
		Application.levels["intro"] = () => Crear ("Init").AddComponent<Init> ();
		Application.levels["menu"] = Menu;
		Application.levels[juego] = Juego;
	}

	static GameObject Crear (string nombre, GameObject padre = null, string tag = "Untagged")
	{
		GameObject o = new GameObject (nombre);
		o.tag = tag;
		if (padre != null) o.transform.parent = padre.transform;
		return o;
	}

	static void Menu ()
	{
		Crear ("GestorTouchMenu").AddComponent<GestorTouchMenu> ();
		Crear ("Anuncio").AddComponent<Anuncio> ();
		for (int cual = 1; cual <= 2; cual++) {
			LoadLevel boton = Crear (cual == 1 ? "UnJugador" : "DosJugadores").AddComponent<LoadLevel> ();
			boton.cual = cual;
			boton.levelName = juego;
		}
	}

	static void Juego ()
	{
		GameObject money = Crear ("GestorMoney");
		UILabel mensaje = Crear ("Label", money).AddComponent<UILabel> ();
		mensaje.enabled = false;
		money.AddComponent<GestorMoney> ().mensaje = mensaje;

		// The coin prefab is an asset, outside the scene until GestorTablero clones it.
		GameObject moneda = Crear ("Moneda");
		moneda.AddComponent<Rigidbody> ();
		moneda.AddComponent<Collider> ();
		moneda.AddComponent<CollideSound> ().sonidochoque = new AudioClip { name = "choque" };
		moneda.SetActiveRecursively (false);
		GestorTablero tablero = Crear ("GestorTablero").AddComponent<GestorTablero> ();
		tablero.moneda = moneda;
		tablero.sonidowin = new AudioClip { name = "win" };
		tablero.sonidofail = new AudioClip { name = "fail" };
		tablero.cilindro = Crear ("Cilindro", null, "cilindro");
		Crear ("GestorTouch").AddComponent<GestorTouch> ();

		GameObject camara = Crear ("Camera", Crear ("UIRoot"));
		GameObject panel = Crear ("Panel", Crear ("Anchor", camara));
		panel.AddComponent<UIPanel> ().enabled = false;
		GameObject apuesta = Crear ("Apuesta", panel);
		apuesta.AddComponent<boton> ().cual = 77;
		Crear ("Label", apuesta).AddComponent<UILabel> ().text = "Bet";

		// Red's stakes are R0 to R6, blue's B0 to B6, each with its label and frame.
		for (int cual = 0; cual < 14; cual++) {
			GameObject b = Crear ((cual < 7 ? "R" : "B") + cual % 7, null, "boton");
			b.AddComponent<boton> ().cual = cual;
			Crear ("Label", b).AddComponent<UILabel> ();
			Crear ("Marco", b, "marco").AddComponent<UISlicedSprite> ();
		}
		for (int cual = 1; cual <= 2; cual++) {
			GameObject total = Crear (cual == 1 ? "TotalRed" : "TotalBlue");
			total.AddComponent<UILabel> ();
			total.AddComponent<showMoney> ().cual = cual;
		}
		for (int cual = 0; cual < 7; cual++) {
			Crear ("Slot" + cual).AddComponent<Win> ().cual = cual;
		}

		// The camera animation ends a second after the scene opens; its event opens the panel.
		camara.AddComponent<animatecamera> ().Invoke ("activatePanel", 1f);
	}
}
