// Does Unity's part for the scripts of src/: loads the scene named on the command line
// (EscenaInicial when none), then steps frames from typed lines "KEYS FRAMES" and prints the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

Escenas.Registrar();
// A name with no registered builder only prints an error, and the loop then steps an empty scene.
Player.Load(args.Length > 0 ? args[0] : "EscenaInicial");
string linea;
while ((linea = Console.ReadLine()) != null)
{
    var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var teclas = partes.Length == 2 ? Teclas(partes[0]) : null;
    // Only a line of exactly two parts gets past this check; any other line yields null keys, so
    // partes[1] is never read.
    if (teclas == null || !int.TryParse(partes[1], out int cuadros) || cuadros < 0)
    {
        Console.WriteLine("uso: TECLAS CUADROS, con TECLAS nombres de KeyCode unidos por +: RightArrow 40, RightArrow+UpArrow 10, Space 1, None 100");
        continue;
    }
    // A count of 0 prints the scene without stepping.
    for (int i = 0; i < cuadros; i++)
        Player.Frame(teclas);
    Imprimir();
}

static KeyCode[] Teclas(string texto)
{
    var teclas = new List<KeyCode>();
    foreach (var nombre in texto.Split('+'))
    {
        // TryParse also accepts numbers such as 9, which IsDefined then rejects.
        if (!Enum.TryParse(nombre, out KeyCode tecla) || !Enum.IsDefined(tecla))
            return null;
        teclas.Add(tecla);
    }
    return teclas.ToArray();
}

static void Imprimir()
{
    // Invariant culture keeps the decimal separator a dot whatever the machine's locale.
    Console.WriteLine(FormattableString.Invariant($"{Application.loadedLevelName} t={Time.time:F2}"));
    foreach (var objeto in Player.activeObjects)
    {
        var linea = $"  {objeto.name} pos {objeto.transform.position} escala {objeto.transform.localScale}";
        var renderer = objeto.GetComponent<Renderer>();
        var texto = objeto.GetComponent<TextMesh>();
        if (renderer && renderer.material.mainTexture)
            linea += $" textura {renderer.material.mainTexture.name}";
        if (renderer)
            linea += $" offset {renderer.material.mainTextureOffset} tam {renderer.material.mainTextureScale} color {(texto ? texto.color : renderer.material.color)}";
        if (objeto.animation && objeto.animation.playing)
            linea += $" clip {objeto.animation.playing.name}";
        if (texto)
            linea += $" texto \"{texto.text}\" fuente {texto.fontSize}";
        Console.WriteLine(linea);
    }
}
