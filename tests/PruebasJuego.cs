/*
 * The tests share the static Player, Time and Input state, which is why parallel runs are turned
 * off. Cargar re-registers the builders, resets timeScale and loads a scene, but Time.time carries
 * on from test to test. Timings are therefore checked against a recorded moment or by frame
 * counts. Pasos steps frames with keys held, Hasta steps until a condition holds, and Cuadros
 * turns a renderer's texture offset into strip frame numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads a scene through Jugar's builders, as the program does, and plays it with keys held.</summary>
public class PruebasJuego
{
    const KeyCode Derecha = KeyCode.RightArrow, Izquierda = KeyCode.LeftArrow, Arriba = KeyCode.UpArrow, Abajo = KeyCode.DownArrow;

    static void Cargar(string escena)
    {
        Escenas.Registrar();
        // Load leaves timeScale alone, and a scene's scripts can set it to 0, as the intro test
        // shows, so it is reset before each load.
        Time.timeScale = 1;
        Player.Load(escena);
    }

    static void Pasos(int cuadros, params KeyCode[] teclas)
    {
        for (int i = 0; i < cuadros; i++)
            Player.Frame(teclas);
    }

    static void Hasta(Func<bool> condicion, params KeyCode[] teclas)
    {
        // The condition is checked before each frame, so no frame is stepped if it already holds.
        // After 500 frames, which is 10 s of game time, the assert fails.
        for (int i = 0; i < 500 && !condicion(); i++)
            Player.Frame(teclas);
        Assert.True(condicion());
    }

    static Material Material(string nombre) => GameObject.Find(nombre).GetComponent<Renderer>().material;

    /// <summary>The strip frames shown while stepping, each change once.</summary>
    static List<int> Cuadros(string nombre, int tiles, int cuadros, params KeyCode[] teclas)
    {
        var vistos = new List<int>();
        for (int i = 0; i < cuadros; i++)
        {
            Player.Frame(teclas);
            // Rounding absorbs float error: an offset of 0.3333 with 3 tiles gives frame 1.
            int cuadro = (int)Math.Round(Material(nombre).mainTextureOffset.x * tiles);
            // A frame held for many steps is recorded once, but a frame shown again later is
            // recorded again, as in 0, 1, 2, 1.
            if (vistos.Count == 0 || vistos[^1] != cuadro)
                vistos.Add(cuadro);
        }
        return vistos;
    }

    [Fact]
    public void Intro_LaChicaCaminaElJuegoEsperaElEspacioYElGatoEntraAntesDeMoverse()
    {
        Cargar("EscenaInicial");
        // 75 frames are 1.5 s; only the first seven frame changes are compared.
        Assert.Equal(new[] { 0, 3, 4, 5, 6, 7, 4 }, Cuadros("Chica", 8, 75).Take(7));
        Pasos(15);
        Assert.Equal(0, Material("Chica").mainTextureOffset.x);

        // Within these frames timeScale reaches 0. From then on Frame adds a deltaTime of 0, so
        // Time.time stays at detenido and no Update moves the Gato.
        Pasos(12, Derecha);
        Assert.Equal(0, Time.timeScale);
        float detenido = Time.time;
        Pasos(50, Derecha);
        Assert.Equal(detenido, Time.time);
        Assert.Equal(-4, GameObject.Find("Gato").transform.position.x);

        // A single frame with Space makes GetKeyDown true exactly once.
        Pasos(1, KeyCode.Space);
        Pasos(30, Derecha);
        Assert.True(GameObject.Find("Gato").animation.IsPlaying("EntradaEscenaInicial"));
        Assert.Equal(-4, GameObject.Find("Gato").transform.position.x);
        Pasos(35, Derecha);
        Assert.True(GameObject.Find("Gato").transform.position.x > -4);
    }

    [Fact]
    public void GatoDelCruce_CaminaConSuTexturaYSusCuadros()
    {
        Cargar("Cruce1");
        var gato = GameObject.Find("Gato");
        Assert.Equal(new[] { 0, 1, 2, 1 }, Cuadros("Gato", 3, 30, Derecha).Take(4));
        // Reaching x = 6 after 30 frames from 0 is 0.2 units a frame, the same 10 * frameTime that
        // the diagonal step below covers.
        Assert.Equal(6, gato.transform.position.x, 3);
        Assert.Equal("texMovHorizontal", Material("Gato").mainTexture.name);
        Assert.Equal(-0.78f, gato.transform.localScale.x);

        Pasos(1, Arriba);
        Assert.Equal("texMovArriba", Material("Gato").mainTexture.name);
        var antes = gato.transform.position;
        Pasos(1, Derecha, Arriba);
        // Moving right and up together covers 0.2 units, the same as one direction alone, so the
        // diagonal is not faster.
        Assert.Equal(10 * Player.frameTime, Vector3.Distance(antes, gato.transform.position), 4);

        Pasos(1);
        Assert.Equal(0, Material("Gato").mainTextureOffset.x);
    }

    [Fact]
    public void Puertas_CadaUnaFundeYCargaSuEscena()
    {
        // Each entry holds the crossing to load, the key held toward a door and the scene that
        // must follow.
        var puertas = new[]
        {
            ("Cruce1", Derecha, "MiniJuegoCamion"), ("Cruce1", Izquierda, "MiniJuegoCargamonton"), ("Cruce1", Arriba, "Cruce2"),
            ("Cruce2", Derecha, "MiniJuegoPiranhas"), ("Cruce2", Izquierda, "MiniJuegoVeneno"), ("Cruce2", Arriba, "EscenaFinal"),
            ("Cruce2", Abajo, "Cruce1"),
        };
        foreach (var (cruce, tecla, escena) in puertas)
        {
            Cargar(cruce);
            Hasta(() => GameObject.Find("FondoNegro").animation.IsPlaying("Prender"), tecla);
            // The scene must still be the crossing 34 frames after Prender starts and must have
            // changed 2 frames later, around the clip's 0.7 s, which is 35 frames.
            Pasos(34, tecla);
            Assert.Equal(cruce, Application.loadedLevelName);
            Pasos(2, tecla);
            Assert.Equal(escena, Application.loadedLevelName);
        }
    }

    [Fact]
    public void Camion_SaltarCuandoPasaLoMonta()
    {
        Cargar("MiniJuegoCamion");
        var camion = GameObject.Find("Camion").transform;
        var gato = GameObject.Find("Gato");
        Pasos(26);
        Pasos(1, KeyCode.Space);
        Assert.True(gato.animation.IsPlaying("AnimacionSaltoGatoCamion"));
        Pasos(25);
        Assert.True(gato.animation.IsPlaying("AnimacionEntradaGatoCamion"));
        Assert.Null(gato.transform.parent);
        Pasos(26);
        Pasos(1, KeyCode.Space);
        Assert.True(gato.animation.IsPlaying("AnimacionSaltoGatoCamion"));

        // The test waits until the truck passes x 15; one frame later the truck is back at its
        // start, -15.
        Hasta(() => camion.position.x > 15);
        Pasos(1);
        Assert.Equal(-15, camion.position.x);
        Pasos(57);
        Pasos(1, KeyCode.Space);
        Pasos(26);
        Assert.Same(camion, gato.transform.parent);
        Assert.True(GameObject.Find("PantallaFinal").animation.IsPlaying("AnimacionGameOver"));
    }

    [Fact]
    public void Cargamonton_LosEnemigosDevuelvenAlGatoYLaComidaTermina()
    {
        Cargar("MiniJuegoCargamonton");
        var gato = GameObject.Find("Gato").transform;
        Pasos(10, Derecha);
        Assert.Equal(1f / 3, Material("Gato").mainTextureOffset.x, 4);
        Pasos(5, Izquierda);
        Pasos(10, Arriba);
        // This is an exact float comparison, so Hasta stops only once y equals -4 exactly.
        Hasta(() => gato.position.y == -4, Arriba);
        Assert.Equal(1, gato.position.x, 3);

        Pasos(5, Derecha);
        Hasta(() => GameObject.Find("PantallaFinal").animation.IsPlaying("AnimacionGameOver"), Arriba);
        var alComer = gato.position;
        Pasos(5, Arriba);
        Assert.Equal(alComer, gato.position);
    }

    [Fact]
    public void Piranhas_MirandoAlRioAtrapaLosPecesCercanos()
    {
        Cargar("MiniJuegoPiranhas");
        var peces = GameObject.FindGameObjectsWithTag("Pez");
        Pasos(10, Abajo);
        Assert.Equal(-1, peces[0].transform.position.y, 3);
        Pasos(10, Izquierda);
        Assert.Equal(1f / 3, Material("Gato").mainTextureOffset.x, 4);
        Pasos(8, Izquierda);
        Assert.InRange(peces[2].transform.position.y, 4, 6);

        Pasos(3, Arriba);
        Assert.DoesNotContain(peces, p => p.transform.position.x == 3);
        foreach (var pez in peces)
        {
            Pasos(3, Derecha);
            Hasta(() => pez.transform.position.y < -2.5f && pez.transform.position.y > -4);
            Pasos(3, Izquierda);
            // Vector3 has no == here, so Assert.Equal compares the struct field by field. That
            // includes the z of -2 set in Escenas.
            Assert.Equal(new Vector3(3, 3, -2), pez.transform.position);
            Assert.False(pez.GetComponent<ControladorPezMinijuegoPiranha>().seMueve);
        }
        Assert.True(GameObject.Find("PantallaFinal").animation.IsPlaying("AnimacionGameOver"));
    }

    [Fact]
    public void Veneno_SoloSubeLosEnemigosPatrullanYElAtunTermina()
    {
        Cargar("MiniJuegoVeneno");
        var gato = GameObject.Find("Gato").transform;
        // Index 1 is the second enemy built, at (4, 2), because the tag search keeps creation
        // order.
        var enemigo = GameObject.FindGameObjectsWithTag("EnemigoVeneno")[1].transform;
        Pasos(5, Abajo);
        Assert.Equal(-4.5f, gato.position.y);
        Pasos(1, Arriba);
        // One frame up moves the Gato 0.2, from -4.5 to -4.3.
        Assert.Equal(-4.3f, gato.position.y, 3);
        Hasta(() => gato.position.y == -4.5f, Arriba);
        Assert.Equal(-1, enemigo.localScale.x);
        Assert.True(enemigo.position.x < 5.5f);

        Pasos(100);
        Hasta(() => GameObject.Find("PantallaFinal").animation.IsPlaying("AnimacionGameOver"), Arriba);
    }

    [Fact]
    public void PantallaFinal_AlTerminarVuelveAlCruce()
    {
        Cargar("MiniJuegoVeneno");
        // The clip is played directly. Its PasarACruce event at 1.5 s is 75 frames away, and the
        // next scene loads at the end of the frame that sends it.
        GameObject.Find("PantallaFinal").animation.Play("AnimacionGameOver");
        Pasos(74);
        Assert.Equal("MiniJuegoVeneno", Application.loadedLevelName);
        Pasos(2);
        Assert.Equal("Cruce1", Application.loadedLevelName);
    }

    [Fact]
    public void Fantasma_ApareceHastaBlancoEnDosSegundos()
    {
        Cargar("EscenaFinal");
        Pasos(1);
        Hasta(() => Material("Fantasma").color.a > 0);
        Pasos(97);
        Assert.True(Material("Fantasma").color.a < 1);
        Pasos(3);
        Assert.Equal(1, Material("Fantasma").color.a);
    }

    [Fact]
    public void SpriteScript_VuelveAlPrimerCuadro()
    {
        Cargar("MiniJuegoCargamonton");
        Assert.Equal(new[] { 0, 1, 2, 0 }, Cuadros("Enemigo", 3, 40).Take(4));
    }

    [Fact]
    public void Texto3D_SaltoDeLineaSombraYBrillo()
    {
        Cargar("EscenaInicial");
        Pasos(1);
        var texto = GameObject.Find("Texto").GetComponent<TextMesh>();
        var brillo = GameObject.Find("Glow").GetComponent<TextMesh>();
        var sombra = GameObject.Find("Shadow").transform;
        Assert.Equal("Un gato\ncruza el pueblo", texto.text);
        // The shadow sits 0.05 away at -45 degrees, about (0.0354, -0.0354).
        Assert.Equal(0.05f * Mathf.Cos(-Mathf.PI / 4), sombra.localPosition.x, 5);
        Assert.Equal(0.05f * Mathf.Sin(-Mathf.PI / 4), sombra.localPosition.y, 5);
        Assert.Equal(8, brillo.fontSize);
        Assert.Equal(-0.0225f, brillo.transform.localPosition.x, 5);

        GameObject.Find("Titulo").GetComponent<Texto3D>().tieneSombra = false;
        Pasos(1);
        // Find only sees active objects, so after one frame no active object is named Shadow.
        Assert.Null(GameObject.Find("Shadow"));
    }

    [Fact]
    public void Prueba_ElGatoSeDetieneEnLosBordes()
    {
        Cargar("Prueba");
        var gato = GameObject.Find("Gato").transform;
        Pasos(60, Derecha);
        // Each bound lets the Gato stop up to one frame's 0.2 step, plus rounding, past its edge.
        Assert.InRange(gato.position.x, 5, 5.21f);
        Pasos(60, Izquierda);
        Assert.InRange(gato.position.x, -1.21f, -1);
        Pasos(60, Arriba);
        Assert.InRange(gato.position.y, -0.5f, -0.29f);
        Pasos(60, Abajo);
        Assert.InRange(gato.position.y, -4.21f, -4);
    }
}
