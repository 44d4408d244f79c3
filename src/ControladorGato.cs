using UnityEngine;

/// <summary>
/// Hub cat: 8-way movement, direction textures, a 3-frame walk strip and door triggers that change
/// scene.
/// </summary>
public class ControladorGato : MonoBehaviour {
    public Texture2D texMovArriba;
    public Texture2D texMovAbajo;
    public Texture2D texMovHorizontal;
    public bool listoParaUsar = false;

    public float velocidadEntrada=10f;
    ControladorJuego controladorJuego;

    float numTiles=3;
    float fps=6f;
    float offset;
    float index;
    float tiempoSiguienteTile;
    bool animando = false;
	// Use this for initialization
	void Start () {

        // controladorJuego stays null when no ControladorJuego object exists, and the door
        // triggers then cannot change scene.
        if (GameObject.Find("ControladorJuego"))
        {
            controladorJuego = GameObject.Find("ControladorJuego").GetComponent<ControladorJuego>();
        }
   
        tiempoSiguienteTile = 0;
        offset = 1.0f / numTiles;
        // Shows one third of the texture, a single frame of the 3-frame strip.
        renderer.material.mainTextureScale = new Vector2(offset, 1f);
    }
	
	// Update is called once per frame
    void Update()
    {
        if (!animando)
            return;

        if (Time.time >= tiempoSiguienteTile)
        {
            // Walking cycles through frames 1 and 2; frame 0 is the standing pose set by
            // ActualizarTextura.
            if (index >= numTiles)
                index = 1;


            renderer.material.mainTextureOffset = new Vector2(offset*index,0);


            index++;

            tiempoSiguienteTile = Time.time + 1.0f / fps;

        }


    }

	void FixedUpdate () {

        // Input is ignored until ActivarControles runs, and again after a door has been touched.
        if (!listoParaUsar)
        {
            rigidbody2D.velocity = Vector2.zero;
            return;
        }

        float deltaX=0f;
        float deltaY=0f;
        

        
        if(Mathf.Abs(Input.GetAxis("Horizontal")) >0)
        {
            // Sign turns any analog input into -1, 0 or 1, so partial stick tilt moves at full
            // speed.
            deltaX = Mathf.Sign(Input.GetAxis("Horizontal"));
        }
        if (Mathf.Abs(Input.GetAxis("Vertical")) > 0)
        {
            deltaY = Mathf.Sign(Input.GetAxis("Vertical"));
        }

        Vector2 direccion= new Vector2(deltaX,deltaY);

        ActualizarTextura(direccion);

        // Normalizing keeps diagonals at velocidadEntrada instead of about 1.41 times it; a zero
        // vector stays zero.
        direccion = direccion.normalized*velocidadEntrada;



        rigidbody2D.velocity = direccion;


	}
    void OnTriggerEnter2D(Collider2D col)
    {
       // Each trigger tag maps to one scene; clearing listoParaUsar stops further movement and
       // repeated triggers during the fade before loading.
       if (!listoParaUsar)
           return;

       if (col.tag == "Puerta")
       {

           //Cargar la escena de juego
           controladorJuego.PasarEscena("Cruce1");

           //Son para que no pase de nuevo la escena cuando podamos mover el personaje
           listoParaUsar = false;

       }

       if (col.tag == "Cruce2")
       {

           //Cargar la escena de juego
           controladorJuego.PasarEscena("Cruce2");

           //Son para que no pase de nuevo la escena cuando podamos mover el personaje
           listoParaUsar = false;

       }

       if (col.tag == "MiniJuego1")
       {

           //Cargar la escena de juego
           controladorJuego.PasarEscena("MiniJuegoCamion");

           //Son para que no pase de nuevo la escena cuando podamos mover el personaje
           listoParaUsar = false;

       }

       if (col.tag == "MiniJuego2")
       {

           //Cargar la escena de juego
           controladorJuego.PasarEscena("MiniJuegoCargamonton");

           //Son para que no pase de nuevo la escena cuando podamos mover el personaje
           listoParaUsar = false;

       }

       if (col.tag == "MiniJuego3")
       {
           //Cargar la escena de juego
           controladorJuego.PasarEscena("MiniJuegoPiranhas");

           //Son para que no pase de nuevo la escena cuando podamos mover el personaje
           listoParaUsar = false;
       } 


       if (col.tag == "MiniJuego4")
       {
           //Cargar la escena de juego
           controladorJuego.PasarEscena("MiniJuegoVeneno");

           //Son para que no pase de nuevo la escena cuando podamos mover el personaje
           listoParaUsar = false;
       } 

        if (col.tag == "Final")
        {
            controladorJuego.PasarEscena("EscenaFinal");
            listoParaUsar = false;
        }
    }


    void OnLevelWasLoaded(int level)
    {
    }

    //Cambio la textura del personaje dependiendo en la direccion a la que veo
    void ActualizarTextura(Vector2 direccion)
    {
        //Está de lado
        if (Mathf.Abs(direccion.x) > 0)
        {
            // Resetting the timer only when starting makes the first walk frame show at once.
            if(!animando)
                 tiempoSiguienteTile = 0;
            animando = true;
            renderer.material.mainTexture = texMovHorizontal;
            // The sign of x mirrors the sprite; negative scale for positive x implies the art
            // faces left.
            transform.localScale = new Vector3(Mathf.Sign(direccion.x) * -0.78f, 0.77f, 1);
            
        }
        //Está arriba
        else if (direccion.y > 0)
        {
            if (!animando)
                tiempoSiguienteTile = 0;
            animando = true;
            renderer.material.mainTexture = texMovArriba;
            // Vertical textures use a different aspect, so the scale differs from the horizontal
            // one.
            transform.localScale = new Vector3(0.5733f , 1.28f , 1);
        }
        //Está abajo
        else if (direccion.y < 0)
        {
            if (!animando)
                tiempoSiguienteTile = 0;
            animando = true;
            renderer.material.mainTexture = texMovAbajo;
            transform.localScale = new Vector3(0.5733f, 1.28f, 1);
        }

        // Standing still stops the cycle and shows frame 0.
        if(direccion == Vector2.zero)
        {
            animando = false;
            index = 0;
            renderer.material.mainTextureOffset = new Vector2(offset * index, 0);
        }
    }

    //va en la animacion
    public void ActivarControles()
    {
        //Si se puede apretar los comandos
        listoParaUsar = true;
        // The body is made non-kinematic here so the velocity set in FixedUpdate takes effect.
        rigidbody2D.isKinematic = false;
    }

    //LLama gato entrada inicial se encarga de la animacion de entrada
    public void EntradaGato()
    {
        animation.Play("EntradaEscenaInicial");
    }

    //Otros
    public void CambiarTexturaArriba()
    {
        renderer.material.mainTexture = texMovArriba;
    }
    public void CambiarTexturaAbajo()
    {
        renderer.material.mainTexture = texMovAbajo;
    }
    public void CambiarTexturaLados()
    {
        renderer.material.mainTexture = texMovHorizontal;
    }
}
