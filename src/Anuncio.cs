using UnityEngine;

public class Anuncio : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The thread is attached to the Java VM before init makes any Java call.
		AndroidJNI.AttachCurrentThread ();
		AppbrainPlugin.init ();

	}
}
