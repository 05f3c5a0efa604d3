using UnityEngine;

public class resScript : MonoBehaviour {

	private static int prevLevel;

	// Use this for initialization
	void Start () {
		// Read from the static value set just before the death scene loaded.
		prevLevel = characterMove.currentLevel;
		print (prevLevel);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void resetLevel()
	{
		Application.LoadLevel (prevLevel);
	}
}
