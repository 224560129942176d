/*
 * Plays sonidochoque where a body tagged "cilindro" is hit at a relative speed above 2, at global
 * volume 0.1.
 */
using UnityEngine;

public class CollideSound : MonoBehaviour
{
	public AudioClip sonidochoque;

	void OnCollisionEnter(Collision collision)
	{
		if(collision.transform.tag == "cilindro")
		{
			if(collision.relativeVelocity.magnitude > 2)
			{
				AudioListener.volume = 0.1f;
				AudioSource.PlayClipAtPoint(sonidochoque, collision.transform.position);
			}
		}
	}	
}
