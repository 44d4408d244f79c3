/*
 * Moves the object sideways and, once it passes 5.5 units from the origin on either side, snaps it
 * back to that edge, reverses its direction and mirrors it by flipping the x scale; moving right
 * past 5.6 lands it at 5.5 heading left.
 */
using UnityEngine;

public class ControladorEnemigoVeneno : MonoBehaviour {
    public float velocidad = 5f;
    private int direccion = 1;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(velocidad*direccion * Time.deltaTime, 0, 0);

        if (Mathf.Abs(transform.position.x) > 5.5f)
        {
            Vector3 posicionInicial= Vector3.right * 5.5f * direccion;
            posicionInicial.y = transform.position.y;
            transform.position = posicionInicial;
            direccion *= -1;

            Vector3 escala = transform.localScale;
            escala.x = escala.x * -1;
            transform.localScale = escala;

        }
	}
}
