/*
 * Lets the cat jump with Space once ActivarSalto has been called; DetectarCarro either parents the
 * cat to whatever collider overlaps it and plays the game over animation, or replays the entrance
 * animation.
 */
using UnityEngine;

public class ControladorGatoMinijuegoCamion : MonoBehaviour {
    public float velocidadEntrada = 0.02f;
	// Use this for initialization
	void Start () {
        animando = false;
	}
    int frame;
    bool animando;
    /// <summary>
    /// Starts true, so Space does nothing until ActivarSalto clears it.
    /// </summary>
    bool animandoSalto=true;
	public GameObject final;
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space) && !animandoSalto)
        {
            animation.Play("AnimacionSaltoGatoCamion");
            animandoSalto = true;
        }


	}

	public void DetectarCarro()
	{
        Collider2D candidato = Physics2D.OverlapCircle(transform.position, 1f);
		if (candidato!=null)
		{
			transform.parent= candidato.transform;
			transform.localPosition= Vector3.forward*-1;
			final.animation.Play ("AnimacionGameOver");
		}
		else
			animation.Play("AnimacionEntradaGatoCamion");
	}

    public void ActivarSalto()
    {
        animandoSalto = false;
    }
}
