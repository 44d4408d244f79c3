/*
 * Animates a character by sliding the texture offset across a horizontal strip of numTiles frames,
 * and exposes public methods that switch between a still idle frame and a walking loop, stop or
 * restore the game clock, and ask the object named Gato to run its entrance.
 */
using UnityEngine;

public class ControladorChica : MonoBehaviour {
    public int numTiles;
    public float fps = 5.0f;

    //Referencias
    public GameObject gato;

	enum TipoAnimacion{
        idle,
        caminando,
        Nada
    };

    /// <summary>
    /// Starts as idle, the enum's first value, so Update changes nothing until AnimacionCaminar is
    /// called.
    /// </summary>
    TipoAnimacion tipoAnimacion;

    float index;
    float offset;
    float tiempoSiguienteCuadro;
    // Use this for initialization
    void Start () {

        offset = 1.0f / numTiles;
        tiempoSiguienteCuadro = Time.time + 1.0f / fps;
    }
	
	// Update is called once per frame
	void Update () {
        if (Time.time >= tiempoSiguienteCuadro)
        {
            if (tipoAnimacion == TipoAnimacion.idle)
                return;
            

            if (tipoAnimacion == TipoAnimacion.caminando)
            {
                // Walking begins at frame 3 and wraps back to frame 4, so with numTiles 8 the
                // frames run 3, 4, 5, 6, 7, 4, 5, 6, 7.
                if (index >= numTiles)
                    index = 4;

                renderer.material.mainTextureOffset = new Vector2(index * offset, 0);

                index++;

                tiempoSiguienteCuadro = Time.time + 1.0f / fps;

               
            }
        }
	}

    void OnGUI()
    {
        // Pressing Space undoes PausarAnimacion by restoring the normal time scale.
        if(Input.GetKey(KeyCode.Space))
        {
            Time.timeScale = 1f;
        }
    }
    void CambiarAnimacion(TipoAnimacion tipo)
    {
        if(tipo == TipoAnimacion.caminando)
        {
            index = 3;

            
        }
        else if(tipo == TipoAnimacion.idle)
        {
            index = 0;
            renderer.material.mainTextureOffset = new Vector2(index * offset, 0);
        }
        tipoAnimacion = tipo;

        
    }
    public void PausarAnimacion()
    {
        Time.timeScale = 0.0f;
    }
    public void AnimacionCaminar()
    {
        CambiarAnimacion(TipoAnimacion.caminando);
    }

    public void AnimacionIdle()
    {
        CambiarAnimacion(TipoAnimacion.idle);
    }

    public void EntradaGato()
    {
        GameObject.Find("Gato").SendMessage("EntradaGato");
    }
}
