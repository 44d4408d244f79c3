/*
 * Registrar fills Player.levels with one builder per scene name. Player.Load runs a builder only
 * after clearing the previous scene's objects, so Registrar has to run before the first Load. The
 * builders share a few helpers: Objeto creates, names, tags and places a GameObject; Caja adds a
 * box collider; Gato adds a sprite and a body; Clip attaches a named clip. A clip's events are
 * method names, sent to the object's scripts when playback reaches their times. Juego and Final
 * build the fade and end-screen objects, which are handed to scripts through their fields.
 */
using UnityEngine;

/// <summary>
/// What the Unity scenes would give the scripts: each builder creates a scene's objects with the
/// real scripts, their fields, colliders, bodies, blank placeholder textures and animation clips.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Door positions follow the argument order in Puertas: the first tag goes at (8, 0), the
    /// second at (-8, 0), the third at (0, 8) and the fourth at (0, -8). A fifth tag would index
    /// past this array and throw.
    /// </summary>
    static readonly Vector2[] lugaresPuertas = { new Vector2(8, 0), new Vector2(-8, 0), new Vector2(0, 8), new Vector2(0, -8) };

    /// <summary>
    /// Assigning by key replaces any existing entry, so calling this more than once, as each test
    /// does, leaves the same builders in place.
    /// </summary>
    public static void Registrar()
    {
        Player.levels["EscenaInicial"] = EscenaInicial;
        Player.levels["Cruce1"] = () => Cruce("MiniJuego1", "MiniJuego2", "Cruce2");
        // Cruce2's fourth tag, Puerta, gets the fourth door position, (0, -8).
        Player.levels["Cruce2"] = () => Cruce("MiniJuego3", "MiniJuego4", "Final", "Puerta");
        Player.levels["MiniJuegoCamion"] = MiniJuegoCamion;
        Player.levels["MiniJuegoCargamonton"] = MiniJuegoCargamonton;
        Player.levels["MiniJuegoPiranhas"] = MiniJuegoPiranhas;
        Player.levels["MiniJuegoVeneno"] = MiniJuegoVeneno;
        Player.levels["EscenaFinal"] = EscenaFinal;
        Player.levels["Prueba"] = () => Gato(2, -2).AddComponent<ControladorPrueba>();
    }

    static void EscenaInicial()
    {
        // Juego runs first, so its objects head Player.objects. Their scripts therefore get Start,
        // Update and messages before the later objects' scripts in each frame.
        Juego();
        // Camera.main looks for an active object tagged MainCamera. Of these builders only this
        // one makes a camera, so Camera.main is null in the other scenes.
        Objeto("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
        var gato = GatoCruce(-4, false);
        Clip(gato, "EntradaEscenaInicial", 1, (1f, "ActivarControles"));
        var chica = Objeto("Chica", -6, 0);
        // A scale of 1/8 shows one eighth of the texture's width, so with numTiles 8 an offset x
        // of k/8 selects frame k; an offset of 0.375, for example, is frame 3.
        chica.AddComponent<SpriteRenderer>().material.mainTextureScale = new Vector2(1f / 8, 1);
        var controladorChica = chica.AddComponent<ControladorChica>();
        controladorChica.numTiles = 8;
        controladorChica.gato = gato;
        // The clip is played at once, so its event at 0 s is sent in the first frame. AddEvent
        // keeps the events in time order, and 1.6 s falls about 80 frames of 0.02 s after the
        // start.
        Clip(chica, "EntradaChica", 2.5f, (0f, "AnimacionCaminar"), (1.6f, "AnimacionIdle"), (2f, "PausarAnimacion"), (2.2f, "EntradaGato"))
            .Play("EntradaChica");
        Puertas("Puerta");

        var titulo = Objeto("Titulo", 0, 3);
        foreach (var nombre in new[] { "Texto", "Glow", "Shadow" })
        {
            var hijo = Objeto(nombre, 0, 3);
            hijo.AddComponent<Renderer>();
            hijo.AddComponent<TextMesh>();
            // Each child is created at the title's position (0, 3) before being parented. The
            // parent setter keeps the world position, so the child's localPosition ends up (0, 0,
            // 0).
            hijo.transform.parent = titulo.transform;
        }
        var texto = titulo.AddComponent<Texto3D>();
        texto.fuente = new Font { name = "fuente" };
        // This is a verbatim string, so \n here is a backslash followed by n, not a line break.
        texto.texto = @"Un gato\ncruza el pueblo";
        texto.tieneSombra = true;
        texto.tieneBrillo = true;
    }

    static void Cruce(params string[] puertas)
    {
        Juego();
        GatoCruce(0, true);
        Puertas(puertas);
    }

    static void MiniJuegoCamion()
    {
        var camion = Caja(Objeto("Camion", -15, 0), 3, 1.5f);
        camion.AddComponent<ControladorCamion>();
        // Carga is created at the truck's x and then parented, so it keeps the local offset (0,
        // 0.5) and follows the truck's moves.
        Objeto("Carga", -15, 0.5f).transform.parent = camion.transform;
        // Unlike the Gato of the other scenes, this one has no collider and no body, so Physics2D
        // neither moves it nor reports overlaps for it.
        var gato = Objeto("Gato", 0, 1.5f);
        gato.AddComponent<ControladorGatoMinijuegoCamion>().final = Final();
        Clip(gato, "AnimacionSaltoGatoCamion", 0.5f, (0.5f, "DetectarCarro"));
        Clip(gato, "AnimacionEntradaGatoCamion", 0.5f, (0.5f, "ActivarSalto")).Play("AnimacionEntradaGatoCamion");
    }

    static void MiniJuegoCargamonton()
    {
        var gato = Gato(0, -4).AddComponent<ControladorGatoMinijuegoCargamonton>();
        gato.texMovArriba = new Texture2D { name = "texMovArriba" };
        gato.texMovAbajo = new Texture2D { name = "texMovAbajo" };
        gato.texMovHorizontal = new Texture2D { name = "texMovHorizontal" };
        gato.final = Final();
        foreach (var x in new[] { -4f, 0f, 4f })
        {
            var enemigo = Caja(Objeto("Enemigo", x, 0, "EnemigoCargamonton"), 2, 1);
            var sprite = enemigo.AddComponent<SpriteScript>();
            sprite.textura = new Texture2D { name = "textura" };
            sprite.numTiles = 3;
            sprite.fps = 6;
            enemigo.AddComponent<SpriteRenderer>().material.mainTexture = sprite.textura;
        }
        Caja(Objeto("Comida", 0, 4, "Comida"), 8, 1);
    }

    static void MiniJuegoPiranhas()
    {
        var gato = Gato(2, -2).AddComponent<ControladorGatoMinijuegoPiranha>();
        gato.texMovHorizontal = new Texture2D { name = "texMovHorizontal" };
        gato.pantallaFinal = Final().GetComponent<SpriteRenderer>();
        Caja(Objeto("Rio", -3.5f, -1, "Rio"), 3, 4);
        foreach (var y in new[] { 0f, 4f, -4f })
        {
            var pez = Objeto("Pez", -2.5f, y, "Pez");
            // localPosition is a field of the Transform class here, so setting z changes the
            // stored vector in place. The fish sit at z -2 while the other objects of this scene
            // stay at 0.
            pez.transform.localPosition.z = -2;
            pez.AddComponent<ControladorPezMinijuegoPiranha>().demoraEnVenir = 6;
        }
    }

    static void MiniJuegoVeneno()
    {
        Gato(0, -4.5f).AddComponent<ControladorGatoMinijuegoVeneno>().final = Final();
        Caja(Objeto("Enemigo", -2, -1, "EnemigoVeneno"), 1.5f, 1).AddComponent<ControladorEnemigoVeneno>();
        Caja(Objeto("Enemigo", 4, 2, "EnemigoVeneno"), 1.5f, 1).AddComponent<ControladorEnemigoVeneno>();
        Caja(Objeto("Atun", 0, 4.5f, "Atun"), 2, 1);
    }

    static void EscenaFinal()
    {
        var fantasma = Objeto("Fantasma", 0, 0);
        fantasma.AddComponent<SpriteRenderer>();
        fantasma.AddComponent<ControladorFantasma>();
        Clip(fantasma, "AparicionFantasma", 1, (0f, "CambiarTile"), (0.5f, "Aparecer")).Play("AparicionFantasma");
    }

    /// <summary>The object that fades and changes scene, with its black background.</summary>
    static void Juego()
    {
        var fondoNegro = Objeto("FondoNegro", 0, 0);
        fondoNegro.AddComponent<SpriteRenderer>();
        // The 0.7 s clip has no events and is not played here; 0.7 s is 35 frames of 0.02 s.
        Clip(fondoNegro, "Prender", 0.7f);
        Objeto("ControladorJuego", 0, 0).AddComponent<ControladorJuego>().fondoNegro = fondoNegro;
    }

    static GameObject GatoCruce(float x, bool listoParaUsar)
    {
        var gato = Gato(x, 0);
        // Physics2D.Step skips a kinematic body, so a Gato built with listoParaUsar false stays
        // put whatever its velocity.
        gato.GetComponent<Rigidbody2D>().isKinematic = !listoParaUsar;
        var controlador = gato.AddComponent<ControladorGato>();
        controlador.texMovArriba = new Texture2D { name = "texMovArriba" };
        controlador.texMovAbajo = new Texture2D { name = "texMovAbajo" };
        controlador.texMovHorizontal = new Texture2D { name = "texMovHorizontal" };
        controlador.listoParaUsar = listoParaUsar;
        return gato;
    }

    /// <summary>A cat with a sprite, a body and a collider, before its script.</summary>
    static GameObject Gato(float x, float y)
    {
        var gato = Caja(Objeto("Gato", x, y), 1, 1);
        gato.AddComponent<SpriteRenderer>();
        gato.AddComponent<Rigidbody2D>();
        return gato;
    }

    /// <summary>The end screen: its clip's last event goes back to Cruce1.</summary>
    static GameObject Final()
    {
        var final = Objeto("PantallaFinal", 0, 0);
        final.AddComponent<SpriteRenderer>();
        final.AddComponent<GameOver>();
        // The event sits exactly at the clip's 1.5 s length. Animation.Advance sends due events
        // before it checks the length, so PasarACruce is still sent in the frame the clip ends, 75
        // frames after Play.
        Clip(final, "AnimacionGameOver", 1.5f, (1.5f, "PasarACruce"));
        return final;
    }

    static void Puertas(params string[] tags)
    {
        for (int i = 0; i < tags.Length; i++)
            Caja(Objeto(tags[i], lugaresPuertas[i].x, lugaresPuertas[i].y, tags[i]), 1, 1);
    }

    static GameObject Objeto(string nombre, float x, float y, string tag = "Untagged")
    {
        var objeto = new GameObject(nombre) { tag = tag };
        objeto.transform.position = new Vector3(x, y, 0);
        return objeto;
    }

    static GameObject Caja(GameObject objeto, float ancho, float alto)
    {
        objeto.AddComponent<BoxCollider2D>().size = new Vector2(ancho, alto);
        return objeto;
    }

    static Animation Clip(GameObject objeto, string nombre, float duracion, params (float tiempo, string funcion)[] eventos)
    {
        // objeto.animation is null when the object has no Animation, so the first Clip adds one
        // and later calls add their clips to that same component.
        var animacion = objeto.animation ?? objeto.AddComponent<Animation>();
        var clip = new AnimationClip { length = duracion };
        foreach (var (tiempo, funcion) in eventos)
            clip.AddEvent(new AnimationEvent { time = tiempo, functionName = funcion });
        animacion.AddClip(clip, nombre);
        return animacion;
    }
}
