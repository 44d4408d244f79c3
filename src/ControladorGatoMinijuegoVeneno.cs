/*
 * Lets the cat move only upward while the vertical axis is positive and stops it otherwise;
 * reaching the tuna plays the game over animation and touching an enemy returns it to the start.
 */
using UnityEngine;

public class ControladorGatoMinijuegoVeneno : MonoBehaviour {
	public float velocidadEntrada = 10f;
    public GameObject final;
    ControladorJuego controladorJuego;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		float deltaX = 0f;
		float deltaY = 0f;

		if (Input.GetAxis("Vertical") > 0)
		{
			deltaY = Mathf.Sign(Input.GetAxis("Vertical"));
		}

		Vector2 direccion = new Vector2(deltaX, deltaY);

		direccion = direccion.normalized * velocidadEntrada;

		rigidbody2D.velocity = direccion;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Atun")
        {
            Debug.Log("llegue a atun envenenado");
            final.animation.Play("AnimacionGameOver");
        }

        if (col.tag == "EnemigoVeneno")
        {
            Debug.Log("toque enemigo");
            // This sets x and z to 0 as well as y to -4.5.
            this.transform.position = Vector3.up * -4.5f;
           
        }


	}

	// Update is called once per frame
	void Update () {
	
	}
}
