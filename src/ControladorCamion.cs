using UnityEngine;

public class ControladorCamion : MonoBehaviour {
	public float velocidad=9f;
	public int demoraEnVenir=15;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once past x = demoraEnVenir the truck wraps to x = -demoraEnVenir, e.g. 15 to -15.
		if (this.transform.position.x>demoraEnVenir) {
			//Sólo no lo destruyo en caso de que estén el camión y el gato
			if(transform.childCount>1)
				return;
			//Comienza de nuevo
			Vector3 posicionInicial= Vector3.right*-1f*demoraEnVenir;
			posicionInicial.y =transform.position.y;
			transform.position= posicionInicial;
		}
		else 
			transform.Translate(velocidad * Time.deltaTime, 0, 0);
	}
}
