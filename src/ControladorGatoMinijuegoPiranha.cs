/*
 * Moves the cat inside a fixed box, remembers the last pressed direction, and counts fish caught
 * when it touches the river while facing left. FixedUpdate limits movement and records direccion,
 * ActualizarTextura drives the horizontal walk frames, and OnTriggerEnter2D moves nearby fish away
 * and stops them; the third capture ends the game and plays the final screen animation.
 */
using UnityEngine;

public class ControladorGatoMinijuegoPiranha : MonoBehaviour {

    public Texture2D texMovHorizontal;
    public float velocidadEntrada = 10f;
    public SpriteRenderer pantallaFinal;
    /// <summary>
    /// Holds 12 for up, 3 for right, 6 for down and 9 for left, as set in FixedUpdate, and keeps
    /// its value while no key is held.
    /// </summary>
    int direccion = 12;
    

    int pecesCapturados;
    float numTiles = 3;
    float fps = 6f;
    float offset;
    float index;
    float tiempoSiguienteTile;
    bool animando = false;
    bool terminoJuego = false;
    
    int i;
    float distancia;

    GameObject[] listapeces;

    ControladorJuego controladorJuego;

    void Start()
    {
        renderer.material.mainTexture = texMovHorizontal;
        offset = 1.0f / numTiles;
        renderer.material.mainTextureScale = new Vector2(offset, 1f);
        if (GameObject.Find("ControladorJuego"))
        {
            controladorJuego = GameObject.Find("ControladorJuego").GetComponent<ControladorJuego>();
        }
    }

    void FixedUpdate()
    {

        float deltaX = 0f;
        float deltaY = 0f;

        if (!terminoJuego){
            // A direction moves the cat only inside x from -1.5 to 5 and y from -4 to -0.5; at x 5
            // pressing right gives no motion, but left still does.
            if (Input.GetAxis("Horizontal") > 0 && transform.position.x < 5.0f || Input.GetAxis("Horizontal") < 0 && transform.position.x > -1.5f)
            {
                deltaX = Mathf.Sign(Input.GetAxis("Horizontal"));
            }
            if (Input.GetAxis("Vertical") > 0 && transform.position.y < -0.5f || Input.GetAxis("Vertical") < 0 && transform.position.y > -4f)
            {
                deltaY = Mathf.Sign(Input.GetAxis("Vertical"));
            }
            
            if (Input.GetAxis("Vertical") > 0)
            {
                direccion = 12;
            }
            if (Input.GetAxis("Horizontal") > 0)
            {
                direccion = 3;
            }
            if (Input.GetAxis("Vertical") < 0)
            {
                direccion = 6;
            }
            // The checks run in this order, so a later one wins: holding up and left stores 9.
            if (Input.GetAxis("Horizontal") < 0)
            {
                direccion = 9;
            }
        }
        Vector2 movimiento = new Vector2(deltaX, deltaY);

        ActualizarTextura(movimiento);

        movimiento = movimiento.normalized * velocidadEntrada;



        rigidbody2D.velocity = movimiento;


    }

    // Update is called once per frame
    void Update()
    {

        if (!animando || terminoJuego)
            return;

        if (Time.time >= tiempoSiguienteTile)
        {
            if (index >= numTiles)
                index = 1;


            renderer.material.mainTextureOffset = new Vector2(offset * index, 0);


            index++;

            tiempoSiguienteTile = Time.time + 1.0f / fps;
            Debug.Log(0);
        }


    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Rio" && direccion == 9)
        {
            listapeces = GameObject.FindGameObjectsWithTag("Pez");
            // Only the first three objects returned with tag Pez are checked, so at least three
            // must exist or the indexing throws.
            for (i = 0; i < 3; i = i + 1)
            {
                distancia = Vector3.Distance(transform.position, listapeces[i].transform.position);

                Debug.Log(distancia.ToString());
                if (distancia < 2.6f)
                {
                  
                    // A caught fish is parked at (3, 3, -2) and its seMueve is cleared so it stays
                    // there.
                    listapeces[i].transform.position = new Vector3(3f, 3f, -2f);
                    listapeces[i].GetComponent<ControladorPezMinijuegoPiranha>().seMueve = false; 
                    pecesCapturados++;
                    if (pecesCapturados == 3)
                    {
                        terminoJuego = true;
                        pantallaFinal.animation.Play("AnimacionGameOver");
                    }
                }

            }
            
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
            Debug.Log(animando);
            animando = true;
            renderer.material.mainTexture = texMovHorizontal;
            transform.localScale = new Vector3(Mathf.Sign(direccion.x) * -0.78f, 0.77f, 1);

        }

        // Vertical-only movement matches neither branch, so the animation state stays as it was.
        if (direccion == Vector2.zero)
        {
            animando = false;
            index = 0;
            renderer.material.mainTextureOffset = new Vector2(offset * index, 0);
        }
    }


}
