/*
 * Caches, on the first call to init, the Unity player's current activity and a handle to a Java
 * class, then calls that class's static methods with the activity as argument. Both calling
 * methods run init first, so they work in any call order, and the null check keeps the lookup to
 * one time.
 */
using UnityEngine;

public class AppbrainPlugin : MonoBehaviour
{

	public static AndroidJavaObject anuncioInstance;
	public static AndroidJavaObject currentActivity;

	public static void init ()
	{
		if (null == anuncioInstance) {
			AndroidJavaClass player = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
			anuncioInstance = new AndroidJavaClass ("terrible.studio.coindrop.anuncio");
		}
		
	}

	public static void sacaAnuncio ()
	{
		init ();
		anuncioInstance.CallStatic ("muestraAnuncio", currentActivity);
	}

	public static void sacaAnuncioAppleads ()
	{
		init ();
		anuncioInstance.CallStatic ("muestraAppleads", currentActivity);
	}

}
