/*
 * On click, sets Init.twoPlayers, which is false only when cual is 1, and loads levelName unless
 * it is null or empty.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{
	public string levelName;
	public int cual;

	void OnClick ()
	{
		if (cual == 1) {
			Init.twoPlayers = false;
		} else {
			Init.twoPlayers = true;
		}

		if (!string.IsNullOrEmpty (levelName)) {
			Application.LoadLevel (levelName);
		}
	}
}
