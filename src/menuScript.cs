/*
 * Menu button handlers that load a scene by build index or quit.
 */
using UnityEngine;

public class menuScript : MonoBehaviour {

	public void LoadScene(int level)
	{
		Application.LoadLevel (level);
	}

	public void exitGame()
	{
		Application.Quit ();
	}
}
