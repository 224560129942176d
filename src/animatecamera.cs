/*
 * Enables the UIPanel found at a fixed scene path when activatePanel runs.
 */
using UnityEngine;

public class animatecamera : MonoBehaviour 
{
	private GameObject panel;

	private void activatePanel()
	{
		panel = GameObject.Find ("UIRoot/Camera/Anchor/Panel");
		panel.GetComponent<UIPanel> ().enabled = true;
	}

}
