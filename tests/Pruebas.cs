using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Pruebas
{
	/// <summary>
	/// Everything the stubs print (sound, java, warning lines) and everything the host prints lands
	/// here, so assertions search this text.
	/// </summary>
	StringWriter salida = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Loading an empty
	/// level marks the previous test's objects destroyed, and their pending coroutines are dropped
	/// when they come due.
	/// </summary>
	public Pruebas ()
	{
		Console.SetOut (salida);
		Escenas.Registrar ();
		Application.levels["vacio"] = () => {};
		Application.LoadLevel ("vacio");
		// A test that quits leaves this set, and Program.Main's loop would stop at once.
		Application.quit = false;
	}

	static void Abrir (string nivel)
	{
		Application.LoadLevel (nivel);
		// A zero-second frame runs Start and then Update for the new scene's scripts without
		// advancing the clock.
		Engine.Frame (0);
	}

	static void Click (string nombre)
	{
		// Find returns the first active object whose path is or ends with this name, so a hidden
		// button gives a NullReferenceException here.
		GameObject.Find (nombre).SendMessage ("OnClick");
		Engine.Frame (0);
	}

	static void Escape ()
	{
		// The frame copies the press to GetKeyDown for that frame only, so the next frame sees it
		// as released.
		Input.Press (KeyCode.Escape);
		Engine.Frame (0);
	}

	static void Esperar (int decimas)
	{
		// Counts in tenths, so Esperar(20) is two seconds. The 1e-6 tolerance in Frame lets the
		// twentieth step reach a two-second wait even though 0.1f is not exact.
		for (; decimas > 0; decimas--) Engine.Frame (0.1f);
	}

	static void Aterrizar (int slot)
	{
		GameObject.Find ("Slot" + slot).SendMessage ("OnTriggerEnter", GameObject.Find ("Coin").GetComponent<Collider> ());
		Engine.Frame (0);
	}

	/// <summary>
	/// The object's own labels come first, so TotalRed gives its own label and a stake button gives
	/// its child Label.
	/// </summary>
	static UILabel Etiqueta (string nombre) { return GameObject.Find (nombre).GetComponentsInChildren<UILabel> ()[0]; }

	static void AbrirJuego (bool dosJugadores)
	{
		Abrir (Escenas.juego);
		// The flag is set after the scene's opening frame, so only later frames and messages see
		// it.
		Init.twoPlayers = dosJugadores;
	}

	[Fact]
	public void IntroResetsFlagsAsksForRegistrationAndLoadsTheMenuASecondLater ()
	{
		// Both flags start true, so the assertion can only pass if loading the intro and its first
		// frame clear them.
		Init.salir = Init.twoPlayers = true;
		Abrir ("intro");
		Assert.False (Init.salir || Init.twoPlayers);
		Assert.Contains ("Pontiflex", salida.ToString ());
		// 0.9 then 0.1 seconds checks that the menu loads exactly at one second and not before.
		Engine.Frame (0.9f);
		Assert.Equal ("intro", Application.loadedLevelName);
		Engine.Frame (0.1f);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("UnJugador", false)]
	[InlineData ("DosJugadores", true)]
	public void AMenuButtonSetsThePlayersAndLoadsTheGame (string nombre, bool dos)
	{
		Abrir ("menu");
		// Starts from the opposite value, so the assertion shows that the click set it.
		Init.twoPlayers = !dos;
		Click (nombre);
		Assert.Equal (dos, Init.twoPlayers);
		Assert.Equal (Escenas.juego, Application.loadedLevelName);
	}

	[Fact]
	public void TheFirstEscapeInTheMenuShowsAnAdAndTheSecondQuits ()
	{
		Abrir ("menu");
		Init.salir = false;
		Escape ();
		// The Java stub prints a static field as its class name plus the field name, which is the
		// argument text matched here.
		Assert.Contains (".muestraAnuncio(com.unity3d.player.UnityPlayer.currentActivity)", salida.ToString ());
		Assert.False (Application.quit);
		Escape ();
		Assert.True (Application.quit);
		AppbrainPlugin.sacaAnuncioAppleads ();
		Assert.Contains (".muestraAppleads(", salida.ToString ());
	}

	[Fact]
	public void TheBoardStartsWithFullTotalsNoStakesAndAHeldCoin ()
	{
		// Static stake arrays survive a level load, so these leftovers show whether the board
		// zeroes them.
		GestorMoney.moneyRed[2] = GestorMoney.moneyBlue[6] = 5;
		GestorTablero.apostando = false;
		Abrir (Escenas.juego);
		Assert.Equal ("100$", Etiqueta ("TotalRed").text);
		Assert.Equal ("100$", Etiqueta ("TotalBlue").text);
		Assert.Equal (0, GestorMoney.totalApuestaRed () + GestorMoney.totalApuestaBlue ());
		GameObject coin = GameObject.Find ("Coin");
		Assert.InRange (coin.transform.position.x, -3.3f, 2.7f);
		Assert.Equal (6f, coin.transform.position.y);
		Assert.False (coin.rigidbody.useGravity);
		Assert.True (GestorTablero.apostando);
	}

	[Theory]
	[InlineData ("R0")]
	[InlineData ("B0")]
	public void AStakeCyclesAndDropsAStepTheTotalCannotPay (string nombre)
	{
		AbrirJuego (true);
		int[] stakes = nombre == "R0" ? GestorMoney.moneyRed : GestorMoney.moneyBlue;
		foreach (int esperado in new[] { 5, 10, 15, 0 }) {
			Click (nombre);
			Assert.Equal (esperado, stakes[0]);
		}
		// From a stake of 0, one click gives 5, which a total of 7 can pay; the next step, 10,
		// exceeds 7, so the stake is expected to fall back to 0.
		GestorMoney.totalRed = GestorMoney.totalBlue = 7;
		Click (nombre);
		Assert.Equal ("5$", Etiqueta (nombre).text);
		Click (nombre);
		Assert.Equal (0, stakes[0]);
	}

	[Fact]
	public void BlueButtonsDoNothingWithOnePlayer ()
	{
		AbrirJuego (false);
		Click ("B0");
		Assert.Equal (0, GestorMoney.moneyBlue[0]);
	}

	[Fact]
	public void ClosingTheBetsLetsTheComputerStakeAndDropsTheCoin ()
	{
		AbrirJuego (false);
		Click ("R3");
		Click ("Apuesta");
		Assert.True (GestorMoney.totalApuestaBlue () > 0);
		Assert.False (GestorTablero.apostando);
		// Find skips inactive objects, so null means the bet button was hidden or removed.
		Assert.Null (GameObject.Find ("Apuesta"));
		Assert.True (GameObject.Find ("Coin").rigidbody.useGravity);
		Assert.All (GameObject.FindGameObjectsWithTag ("marco"), m => Assert.False (m.GetComponent<UISlicedSprite> ().enabled));
		Assert.True (Etiqueta ("R3").enabled);
		Assert.False (Etiqueta ("R0").enabled);
	}

	[Theory]
	[InlineData (0, 100, 0f, 0)]
	[InlineData (5, 15, 2.5f, 0)]
	[InlineData (5, 15, 0f, 5)]
	public void TheComputerStakesOnceRedHasAndWhenLowOnlyOverTheMiddle (int rojo, int azul, float x, int esperado)
	{
		// Row one: red has no stake, so blue gets none. Rows two and three differ only in the
		// coin's x: at 2.5 blue gets nothing, and at 0 blue gets 5.
		AbrirJuego (false);
		GestorMoney.moneyRed[0] = rojo;
		GestorMoney.totalBlue = azul;
		GameObject.Find ("Coin").transform.position = new Vector3 (x, 6, 0);
		Click ("Apuesta");
		Assert.Equal (esperado, GestorMoney.totalApuestaBlue ());
		Assert.False (GestorTablero.apostando);
	}

	[Fact]
	public void BetsStayOpenWhileTheStakesExceedATotal ()
	{
		AbrirJuego (false);
		// Red's stake of 15 exceeds its total of 10.
		GestorMoney.moneyRed[0] = 15;
		GestorMoney.totalRed = 10;
		GestorMoney.totalBlue = 20;
		for (int i = 0; i < 30; i++) Click ("Apuesta");
		Assert.True (GestorTablero.apostando);
		Assert.NotNull (GameObject.Find ("Apuesta"));
		Assert.False (GameObject.Find ("Coin").rigidbody.useGravity);
		// A retried close adds none of the computer's stakes, so lowering red's lets the bets close.
		Assert.InRange (GestorMoney.totalApuestaBlue (), 5, 15);
		GestorMoney.moneyRed[0] = 10;
		Click ("Apuesta");
		Assert.False (GestorTablero.apostando);
	}

	[Fact]
	public void ALandingPaysEveryStakeTwoSecondsLaterAndReopensBetting ()
	{
		AbrirJuego (true);
		// The expected totals fit these stakes: red has 10 on slot 3 and 5 on slot 1, and blue has
		// 5 on slot 1. So red ends at 100 + 10 - 5 = 105 and blue at 100 - 5 = 95.
		foreach (string nombre in new[] { "R3", "R3", "R1", "B1", "Apuesta" }) Click (nombre);
		Aterrizar (3);
		// After 1.9 seconds nothing is paid yet; the twentieth tenth reaches two seconds.
		Esperar (19);
		Assert.Equal (100, GestorMoney.totalRed);
		Esperar (1);
		Assert.Equal (105, GestorMoney.totalRed);
		Assert.Equal (95, GestorMoney.totalBlue);
		Assert.Contains ("sound: win", salida.ToString ());
		Assert.All (GameObject.FindGameObjectsWithTag ("marco"), m => Assert.True (m.GetComponent<UISlicedSprite> ().enabled));
		Assert.True (Etiqueta ("R0").enabled);
		Assert.NotNull (GameObject.Find ("Apuesta"));
		Assert.True (GestorTablero.apostando);
		Assert.False (GameObject.Find ("Coin").rigidbody.useGravity);
		Assert.Equal (6f, GameObject.Find ("Coin").transform.position.y);
	}

	[Theory]
	[InlineData (10, 100, "Red lose!")]
	[InlineData (100, 10, "Blue lose!")]
	[InlineData (10, 10, "Both lose!")]
	public void ATotalOfExactlyZeroEndsTheMatch (int rojo, int azul, string mensaje)
	{
		AbrirJuego (true);
		GestorMoney.totalRed = rojo;
		GestorMoney.totalBlue = azul;
		// A stake of 10 on slot 0 against a total of 10 leaves exactly 0 once the coin lands in
		// slot 1.
		GestorMoney.moneyRed[0] = GestorMoney.moneyBlue[0] = 10;
		Click ("Apuesta");
		Aterrizar (1);
		Esperar (20);
		UILabel etiqueta = GameObject.Find ("GestorMoney").GetComponent<GestorMoney> ().mensaje;
		Assert.True (etiqueta.enabled);
		Assert.Equal (mensaje, etiqueta.text);
		Assert.Null (GameObject.Find ("Apuesta"));
		// Three more seconds pass before the menu is expected.
		Esperar (30);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ACoinBelowTheBoardLosesEveryStakeAtOnce ()
	{
		AbrirJuego (true);
		foreach (string nombre in new[] { "R0", "B0", "Apuesta" }) Click (nombre);
		GameObject coin = GameObject.Find ("Coin");
		coin.transform.position = new Vector3 (0, -8, 0);
		Engine.Frame (0);
		Engine.Frame (0);
		// Each side loses its stake of 5 without any landing.
		Assert.Equal (95, GestorMoney.totalRed);
		Assert.Equal (95, GestorMoney.totalBlue);
		Assert.Contains ("sound: fail", salida.ToString ());
		Assert.Equal (6f, coin.transform.position.y);
		Assert.NotNull (GameObject.Find ("Apuesta"));
	}

	[Theory]
	[InlineData (3f, 0.1f, true)]
	[InlineData (1f, 1f, false)]
	public void OnlyAPegHitFasterThanTwoLowersTheVolumeAndPlays (float velocidad, float volumen, bool suena)
	{
		Abrir (Escenas.juego);
		// The volume is static and a previous row may have lowered it.
		AudioListener.volume = 1;
		Collision choque = new Collision { transform = GameObject.Find ("Cilindro").transform };
		choque.relativeVelocity = new Vector3 (0, velocidad, 0);
		GameObject.Find ("Coin").SendMessage ("OnCollisionEnter", choque);
		Assert.Equal (volumen, AudioListener.volume);
		Assert.Equal (suena, salida.ToString ().Contains ("sound: choque"));
	}

	[Fact]
	public void EscapeDuringTheGameLoadsTheMenu ()
	{
		Abrir (Escenas.juego);
		Escape ();
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheCameraAnimationEventEnablesThePanel ()
	{
		Abrir (Escenas.juego);
		UIPanel panel = GameObject.Find ("Panel").GetComponent<UIPanel> ();
		Assert.False (panel.enabled);
		Esperar (10);
		Assert.True (panel.enabled);
	}

	[Fact]
	public void TheHostPlaysTheMenuAndARoundFromTypedCommands ()
	{
		// wait 1 lets the intro reach the menu. The first escape in the game loads the menu, the
		// second shows the ad and the third quits. The loop then stops reading.
		Console.SetIn (new StringReader ("wait 1\nclick DosJugadores\nclick R3\nclick B0\nclick Apuesta\nland 3\nwait 2\nescape\nescape\nescape\n"));
		Program.Main ();
		string visto = salida.ToString ();
		// Red's 5 on slot 3 wins and blue's 5 on slot 0 is lost.
		Assert.Contains ("TotalRed 105$ | TotalBlue 95$", visto);
		Assert.Contains ("muestraAnuncio", visto);
		Assert.True (Application.quit);
	}

	static (BetterList<Vector3>, BetterList<Vector2>, BetterList<Color>) Llenar (UIWidget w)
	{
		// Fresh lists each time, so the counts reflect only this fill.
		var listas = (new BetterList<Vector3> (), new BetterList<Vector2> (), new BetterList<Color> ());
		w.OnFill (listas.Item1, listas.Item2, listas.Item3);
		return listas;
	}

	static Material Material (int ancho, int alto)
	{
		return new Material { mainTexture = new Texture { width = ancho, height = alto } };
	}

	[Fact]
	public void ATextureFillsOneQuadInItsColourAndSizesItselfToItsTexture ()
	{
		UITexture t = new GameObject ("T").AddComponent<UITexture> ();
		t.color = new Color (1, 0, 0, 1);
		t.material = Material (64, 32);
		var (verts, uvs, cols) = Llenar (t);
		// A unit quad hanging down from the origin, with y negative.
		Assert.Equal (new[] { new Vector3 (1, 0, 0), new Vector3 (1, -1, 0), new Vector3 (0, -1, 0), new Vector3 (0, 0, 0) }, verts);
		Assert.Equal (4, uvs.Count);
		Assert.All (cols, c => Assert.Equal (t.color, c));
		t.MakePixelPerfect ();
		// The scale becomes the texture's size in pixels, with z left at 1.
		Assert.Equal (new Vector3 (64, 32, 1), t.transform.localScale);
	}

	static UITiledSprite Baldosa (UIAtlas.Coordinates coordenadas, Rect interior, float escala)
	{
		UITiledSprite s = new GameObject ("S").AddComponent<UITiledSprite> ();
		s.atlas = s.gameObject.AddComponent<UIAtlas> ();
		s.atlas.coordinates = coordenadas;
		s.material = Material (100, 100);
		// mInner is protected, so it is set by reflection rather than through a property.
		typeof (UISlicedSprite).GetField ("mInner", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (s, interior);
		s.transform.localScale = new Vector3 (escala, escala, 1);
		return s;
	}

	[Theory]
	[InlineData (UIAtlas.Coordinates.Pixels, 0f, 40f)]
	[InlineData (UIAtlas.Coordinates.TexCoords, 0.6f, 0.4f)]
	public void ATiledSpriteTilesAndCropsTheLastRowAndColumn (UIAtlas.Coordinates coordenadas, float y, float lado)
	{
		// Both rows describe the same 40-pixel square of the 100-pixel texture. In TexCoords,
		// ConvertToPixels gives y = (1 - (0.6 + 0.4)) * 100 = 0 and a side of 0.4 * 100 = 40.
		var (verts, uvs, cols) = Llenar (Baldosa (coordenadas, new Rect (0, y, lado, lado), 100));
		// Tiles of 0.4 by 0.4: three rows of three, the last ones cut at 1 with their UVs cropped by half.
		Assert.Equal (36, verts.Count);
		Assert.Equal (new Vector3 (1, -1, 0), verts[^3]);
		Assert.Equal (0.2f, uvs[^3].x, 5);
		Assert.Equal (0.8f, uvs[^3].y, 5);
		Assert.Equal (36, cols.Count);
	}

	[Fact]
	public void ATiledSpriteTooSmallIsWarnedOfAndClamped ()
	{
		// A 1-pixel inner rect at scale 1000 gives tiles of 0.001, which are raised to 0.01.
		var (verts, uvs, cols) = Llenar (Baldosa (UIAtlas.Coordinates.Pixels, new Rect (0, 0, 1, 1), 1000));
		Assert.Contains ("warning: The tiled sprite (S) is too small.", salida.ToString ());
		Assert.Equal (new Vector3 (0.01f, -0.01f, 0), verts[1]);
	}

	[Fact]
	public void ATiledSpriteMadePixelPerfectRoundsItsPositionAndScale ()
	{
		UITiledSprite s = Baldosa (UIAtlas.Coordinates.Pixels, new Rect (0, 0, 1, 1), 10.6f);
		s.transform.localPosition = new Vector3 (1.4f, 2.6f, -0.7f);
		s.MakePixelPerfect ();
		// Each component is rounded on its own: -0.7 becomes -1 and 10.6 becomes 11.
		Assert.Equal (new Vector3 (1, 3, -1), s.transform.localPosition);
		Assert.Equal (new Vector3 (11, 11, 1), s.transform.localScale);
	}

	[Fact]
	public void AViewportFramesItsCameraBetweenTopLeftAndBottomRight ()
	{
		// Screen size is static and stays changed for tests that run later.
		Screen.width = 800;
		Screen.height = 400;
		// Camera.main at the origin with size 5 spans 10 high and 10 * 800 / 400 = 20 wide. So TL
		// maps to (200, 300) and BR to (600, 100), which gives the rect 0.25 to 0.75 in both axes.
		new GameObject ("Main") { tag = "MainCamera" }.AddComponent<Camera> ();
		GameObject vista = new GameObject ("Vista");
		Camera camara = vista.AddComponent<Camera> ();
		UIViewport v = vista.AddComponent<UIViewport> ();
		v.fullSize = 2;
		v.topLeft = new GameObject ("TL").transform;
		v.topLeft.position = new Vector3 (-5, 2.5f, 0);
		v.bottomRight = new GameObject ("BR").transform;
		v.bottomRight.position = new Vector3 (5, -2.5f, 0);
		Engine.Frame (0);
		Assert.Equal (new Rect (0.25f, 0.25f, 0.5f, 0.5f), camara.rect);
		// Matches fullSize 2 times the rect's height of 0.5.
		Assert.Equal (1f, camara.orthographicSize);
	}
}
