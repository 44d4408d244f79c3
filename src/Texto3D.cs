/*
 * Builds styled text from three child TextMesh objects named Texto, Glow and Shadow, which must
 * exist. Start sizes the font and normalizes the shadow angle, then SetearPropiedades copies text,
 * font, color, alignment and anchor to all three every frame, so changed fields show at once.
 */
using UnityEngine;

public class Texto3D : MonoBehaviour {
    public Font fuente;
    public string texto="Hellow World";
    public int tamañoFuente = 32;
	public bool tamañoEstatico=false;
    public Color colorFuente=Color.white;
    public TextAlignment alineacion= TextAlignment.Center;
    public TextAnchor pivotTexto = TextAnchor.MiddleCenter;
    
    //Sombra
	public bool tieneSombra=false;
    public Color colorSombra = Color.black;
    public float distanciaSombra = 1;
    public float anguloSombra = -45;

    //Brillo
	public bool tieneBrillo=false;
    public Color colorBrillo = Color.cyan;
    

    TextMesh textoPrincipal;
    TextMesh sombra;
    TextMesh brillo;
	int initTamañoFuente;
	float initOrthographicSize;

	void Awake()
	{
		// Read in Awake so Start can compare the camera size against this earlier value.
		initOrthographicSize=Camera.main.orthographicSize;
	}
	// Use this for initialization
    void Start()
    {
        textoPrincipal = transform.FindChild("Texto").GetComponent<TextMesh>();
        brillo =transform.FindChild("Glow").GetComponent<TextMesh>();
        sombra = transform.FindChild("Shadow").GetComponent<TextMesh>();

		//El tamaño de fuente se calcula con respecto a la altura de la pantalla
		initTamañoFuente = tamañoFuente;
		if (!tamañoEstatico) {
			// If the camera size went from 5 to 10, a font of 32 becomes 64.
			tamañoFuente = (int)(Camera.main.orthographicSize / initOrthographicSize * initTamañoFuente);
		}


        


        if(anguloSombra < 0)
        {
            // -45 becomes 315, the same direction.
            anguloSombra += 360;
        }
  
        SetearPropiedades();
    }
    
    void Update()
    {
        
        SetearPropiedades();
    }

    void SetearPropiedades()
    {
        if (texto.Contains(@"\n"))
        {
            // Turns the two-character sequence backslash n into a real line break, and stores the
            // result back in texto.
            texto = texto.Replace(@"\n", "\n");
        }

        textoPrincipal.text = texto;
        textoPrincipal.font = fuente;
        textoPrincipal.renderer.material = fuente.material;
        textoPrincipal.fontSize = tamañoFuente;
        textoPrincipal.color = colorFuente;
        textoPrincipal.alignment = alineacion;
        textoPrincipal.anchor = pivotTexto;
        
        sombra.gameObject.SetActive(tieneSombra);
        sombra.text = texto;
        sombra.font = fuente;
        sombra.renderer.material = fuente.material;
        sombra.fontSize = tamañoFuente;
        sombra.alignment = alineacion;
        sombra.anchor = pivotTexto;
        Color cSombra = colorSombra;
        // Shadow and glow alpha are scaled by the main text alpha so they fade together.
        cSombra.a = cSombra.a * colorFuente.a;
        sombra.color =cSombra;
        Vector2 posSombra = Vector2.one;
        // With distance 1, size 32 and angle 315, x is 0.05 times cos 315, about 0.035, and y
        // about -0.035.
        posSombra.x = distanciaSombra * tamañoFuente / 640 * Mathf.Cos(anguloSombra * Mathf.PI / 180f);
        posSombra.y = distanciaSombra * tamañoFuente / 640 * Mathf.Sin(anguloSombra * Mathf.PI / 180f);
        sombra.transform.localPosition = posSombra;

        brillo.gameObject.SetActive(tieneBrillo);        
        brillo.text = texto;
        brillo.font = fuente;
        brillo.alignment = alineacion;
        brillo.anchor = pivotTexto;
        brillo.renderer.material = fuente.material;
        Color cBrillo = colorBrillo;
        cBrillo.a = cBrillo.a * colorFuente.a;
        brillo.color = cBrillo;
        // Glow uses a quarter of the font size with four times the character size.
        brillo.fontSize = tamañoFuente/4;
        brillo.characterSize = textoPrincipal.characterSize * 4;
        // For size 32 the glow shifts 0.0225 to the left.
        brillo.transform.localPosition = Vector2.right * -0.045f * tamañoFuente / 64;
    }
}
