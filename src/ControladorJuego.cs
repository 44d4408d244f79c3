/*
 * Fades in a black overlay and loads the requested scene 0.7 seconds later; a second call within
 * that time replaces the stored name, so each pending load uses the latest name.
 */
using UnityEngine;

public class ControladorJuego : MonoBehaviour {
    public GameObject fondoNegro;
    string nombreEscena="";
	// Use this for initialization
	void Start () {
        fondoNegro.GetComponent<SpriteRenderer>().color = Color.black;
	}
	
	// Update is called once per frame
	void Update()
    {
	
	}

    public void PasarEscena(string nombreNivel)
    {
        fondoNegro.animation.Play("Prender");
        nombreEscena = nombreNivel;
        Invoke("CargarEscena",0.7f);
    }

    void CargarEscena()
    {
        Application.LoadLevel(nombreEscena);
    }
}
