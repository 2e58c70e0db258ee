/*
 * Draws a header and a Main menu button, scaled from a 1024 by 768 layout to the screen.
 */
using UnityEngine;

public class GuiLayer : MonoBehaviour
{
	void OnGUI()
	{
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 1024f,Screen.height / 768f,1));
		GUI.Box(new Rect(0,-4,1024,30), string.Empty);
		GUILayout.Label("Multi layers example");
		if(GUI.Button(new Rect(412f,700f,200f,50f),"Main menu"))
			Application.LoadLevel("StartMenu");
	}
}
