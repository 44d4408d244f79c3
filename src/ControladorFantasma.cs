/*
 * Keeps a sprite fully transparent until Aparecer is called, then fades its color from clear white
 * to opaque white over duracionAnimacion seconds; CambiarTile resets the texture offset to the
 * first tile.
 */
using UnityEngine;

public class ControladorFantasma : MonoBehaviour {
    bool animandoAparicion=false;
    float tAnimacionAparicion;
    float duracionAnimacion = 2f;
    Color color = Color.white;
    // Use this for initialization
    void Start () {


        renderer.material.SetColor("_Color", new Color(1f, 1f, 1f, 0.0f));
	
    }
	
	// Update is called once per frame
	void Update () {

        if (!animandoAparicion)
            return;

        if (tAnimacionAparicion < duracionAnimacion)
        {
            tAnimacionAparicion += Time.deltaTime;
            // After 1 of the 2 seconds the ratio is 0.5, giving half alpha.
            renderer.material.color = Color.Lerp(new Color(1f, 1f, 1f, 0f), color, tAnimacionAparicion / duracionAnimacion);
            
        }
        

	}

    void Aparecer()
    {
        animandoAparicion = true;
    }

    void CambiarTile()
    {
        renderer.material.mainTextureOffset = new Vector2(0, 0);
    }
}
