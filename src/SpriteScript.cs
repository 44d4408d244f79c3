/*
 * Loops through all numTiles frames of a horizontal strip at fps frames per second by moving the
 * texture offset.
 */
using UnityEngine;

public class SpriteScript : MonoBehaviour {
    public Texture2D textura;
    public int numTiles;
    public float fps;
    float offset;
    float index;
    float tiempoSiguienteTile;
    // Use this for initialization
    void Start()
    {
        offset = 1.0f / numTiles;
        renderer.material.mainTextureScale = new Vector2(offset, 1f);
        tiempoSiguienteTile = Time.time + 1.0f / fps;
    }

    void Update()
    {
        if (Time.time > tiempoSiguienteTile)
        {
            // With 4 tiles the offsets run 0, 0.25, 0.5, 0.75, then back to 0.
            if (index >= numTiles)
                index = 0;
            renderer.material.mainTextureOffset = new Vector2(index * offset, 0);

            index++;

            tiempoSiguienteTile = Time.time + 1.0f / fps;
        }

    }
}
