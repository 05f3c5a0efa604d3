using UnityEngine;

public class gameManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Reset"))
	    {
	    	// Reset reloads the current scene index, restoring its starting state.
	    	Application.LoadLevel(Application.loadedLevel);
	    }
	}
}
