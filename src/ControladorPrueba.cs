/*
 * Moves the body at a fixed speed from the keyboard axes, allowing each direction only inside x
 * from -1 to 5 and y from -4 to -0.5; diagonals are normalized so speed stays velocidadEntrada.
 */
using UnityEngine;

public class ControladorPrueba : MonoBehaviour {
    public float velocidadEntrada = 10f;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate()
    {
        float deltaX = 0f;
        float deltaY = 0f;

        // At x 5 right input is ignored, while left still moves.
        if (Input.GetAxis("Horizontal") > 0 && transform.position.x < 5.0f || Input.GetAxis("Horizontal") < 0 && transform.position.x > -1f)
        {
            deltaX = Mathf.Sign(Input.GetAxis("Horizontal"));
        }
        if (Input.GetAxis("Vertical") > 0 && transform.position.y < -0.5f|| Input.GetAxis("Vertical") < 0 && transform.position.y > -4f)
        {
            deltaY = Mathf.Sign(Input.GetAxis("Vertical"));
        }
        Vector2 direccion = new Vector2(deltaX, deltaY);
       

        direccion = direccion.normalized * velocidadEntrada;



        rigidbody2D.velocity = direccion;


        
    }
	// Update is called once per frame
	void Update () {
	
	}
}
