/*
 * Moves the cat from the keyboard axes and animates it from three-frame strips chosen by heading.
 * FixedUpdate reads input and sets the velocity, then ActualizarTextura picks texture and scale
 * and switches the frame loop in Update on or off. Touching food ends the game and stops input,
 * while touching an enemy sends the cat back to y -4.
 */
using UnityEngine;

public class ControladorGatoMinijuegoCargamonton : MonoBehaviour {
    public Texture2D texMovArriba;
    public Texture2D texMovAbajo;
    public Texture2D texMovHorizontal;

    public float velocidadEntrada = 10f;
    public GameObject final;

    float numTiles = 3;
    float fps = 6f;
    float offset;
    float index;
    float tiempoSiguienteTile;
    bool animando = false;
    bool gameOver=false;
    // Use this for initialization
    void Start()
    {
        offset = 1.0f / numTiles;
        // Shows one third of the texture at a time, so each offset step of 1/3 selects one frame.
        renderer.material.mainTextureScale = new Vector2(offset, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        if (!animando || gameOver)
            return;

        if (Time.time >= tiempoSiguienteTile)
        {
            // Frame 0 is the still pose; walking shows 0, then cycles 1, 2, 1, 2 at six frames per
            // second.
            if (index >= numTiles)
                index = 1;


            renderer.material.mainTextureOffset = new Vector2(offset * index, 0);


            index++;

            tiempoSiguienteTile = Time.time + 1.0f / fps;

        }


    }

    void FixedUpdate()
    {

        float deltaX = 0f;
        float deltaY = 0f;

        if (!gameOver)
        {
            if (Mathf.Abs(Input.GetAxis("Horizontal")) > 0)
            {
                // Only the sign of the axis is kept, so partial input still moves at full speed.
                deltaX = Mathf.Sign(Input.GetAxis("Horizontal"));
            }
            if (Mathf.Abs(Input.GetAxis("Vertical")) > 0)
            {
                deltaY = Mathf.Sign(Input.GetAxis("Vertical"));
            }
        }
        Vector2 direccion = new Vector2(deltaX, deltaY);

        ActualizarTextura(direccion);

        // Normalizing keeps diagonal speed equal: (1,1) becomes about (7.07, 7.07) at speed 10.
        direccion = direccion.normalized * velocidadEntrada;



        rigidbody2D.velocity = direccion;


    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Comida")
        {
            Debug.Log("llegue a la comida, los gatos malos me despedazan");
            final.animation.Play("AnimacionGameOver");
            // With gameOver set, FixedUpdate passes a zero direction, which stops the body and
            // resets to the still frame.
            gameOver = true;
        }

        if (col.tag == "EnemigoCargamonton")
        {
            Debug.Log("toque enemigo");
            // x is kept, y becomes -4 and z becomes 0.
            Vector3 posicion = Vector3.up * -4f;
            posicion.x = this.transform.position.x;
            this.transform.position = posicion;
           
        }


    }



    //Cambio la textura del personaje dependiendo en la direccion a la que veo
    void ActualizarTextura(Vector2 direccion)
    {
        //Está de lado
        if (Mathf.Abs(direccion.x) > 0)
        {
            if (!animando)
                tiempoSiguienteTile = 0;
            animando = true;
            renderer.material.mainTexture = texMovHorizontal;
            // Horizontal wins when both axes are held; moving right gives x scale -0.78, mirroring
            // the sprite.
            transform.localScale = new Vector3(Mathf.Sign(direccion.x) * -0.78f, 0.77f, 1);

        }
        //Está arriba
        else if (direccion.y > 0)
        {
            if (!animando)
                tiempoSiguienteTile = 0;
            animando = true;
            renderer.material.mainTexture = texMovArriba;
            transform.localScale = new Vector3(0.5733f, 1.28f, 1);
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

        if (direccion == Vector2.zero)
        {
            animando = false;
            index = 0;
            renderer.material.mainTextureOffset = new Vector2(offset * index, 0);
        }
    }
}
