/*
 * Moves a fish down while seMueve is set and, once it falls below -demoraEnVenir, puts it back at
 * +demoraEnVenir with the same x and z -2; with 15, falling past -15 restarts it at 15.
 */
using UnityEngine;

public class ControladorPezMinijuegoPiranha : MonoBehaviour {

    public float velocidad = 5f;
    public int demoraEnVenir = 15;
    public bool seMueve = true;
    

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (seMueve)
        {
            transform.Translate(0, velocidad * Time.deltaTime * -1, 0);
        }
        if (this.transform.position.y < demoraEnVenir * -1)
        {
            //Comienza de nuevo
            Vector3 posicionInicial = Vector3.up * demoraEnVenir;
            posicionInicial.x = transform.position.x;
            posicionInicial.z = -2;
            transform.position = posicionInicial;
        }
        
    }
}
