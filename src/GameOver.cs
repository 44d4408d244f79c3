using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Always returns to the Cruce1 scene.
    /// </summary>
    void PasarACruce()
    {
        Application.LoadLevel("Cruce1");
    }
}
