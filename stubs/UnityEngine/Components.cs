// Stand-in for the Unity engine: rendering, 2D physics and animation components, as plain data
// and the few rules that the game's scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture2D : Object { }

    public class Material : Object
    {
        public Texture2D mainTexture;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Color color = Color.white;

        /// <summary>
        /// Only the "_Color" property is stored here, as color, and any other name is ignored,
        /// whereas Unity keeps a value for each property name.
        /// </summary>
        public void SetColor(string propertyName, Color color)
        {
            if (propertyName == "_Color")
                this.color = color;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>Its colour is its material's colour here.</summary>
    public class SpriteRenderer : Renderer
    {
        public Color color { get => material.color; set => material.color = value; }
    }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public enum TextAlignment { Center }

    public enum TextAnchor { MiddleCenter }

    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public int fontSize;
        public Color color = Color.white;
        public TextAlignment alignment;
        public TextAnchor anchor;
        public float characterSize = 1;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
    }

    public class Collider2D : Component { }

    /// <summary>A box of size centred on its transform's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2 &&
            Math.Abs(transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;

        internal bool Touches(Vector2 point, float radius)
        {
            float dx = Math.Max(Math.Abs(point.x - transform.position.x) - size.x / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - transform.position.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius) =>
            Player.Components<BoxCollider2D>().FirstOrDefault(c => c.Touches(point, radius));

        /// <summary>Moves the bodies that aren't kinematic, then sends OnTriggerEnter2D to both objects of each pair that begins to overlap.</summary>
        internal static void Step()
        {
            // Bodies here move only by their velocity, with no gravity and no pushing apart, and
            // any overlapping pair with a body counts as a trigger. Unity applies gravity to
            // dynamic bodies, separates solid colliders and sends OnTriggerEnter2D only when one
            // collider is a trigger.
            foreach (var body in Player.Components<Rigidbody2D>().Where(b => !b.isKinematic))
                body.transform.position += (Vector3)(body.velocity * Player.frameTime);
            var colliders = Player.Components<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            var entering = now.Where(p => !touching.Contains(p) && (p.Item1.rigidbody2D || p.Item2.rigidbody2D)).ToList();
            touching = now;
            foreach (var (a, b) in entering)
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
            events.Sort((a, b) => a.time.CompareTo(b.time));
        }
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        float startTime;
        int nextEvent;

        public AnimationClip playing { get; private set; }

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            clips[newName] = clip;
        }

        public void Play(string animation)
        {
            clips.TryGetValue(animation, out var clip);
            playing = clip;
            startTime = Time.time;
            nextEvent = 0;
        }

        public bool IsPlaying(string name) => playing && playing.name == name;

        /// <summary>Sends each event reached by now; an event may play another clip, which goes on from its start.</summary>
        internal void Advance()
        {
            while (playing)
            {
                if (nextEvent < playing.events.Count && playing.events[nextEvent].time <= Time.time - startTime)
                    gameObject.SendMessage(playing.events[nextEvent++].functionName);
                else
                {
                    if (Time.time - startTime >= playing.length)
                        playing = null;
                    return;
                }
            }
        }
    }
}
