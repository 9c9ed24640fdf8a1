// Stand-in for the Unity engine's components that the game's scripts use: text, animation,
// sprites, particles, 2D colliders and audio. They keep their state; nothing is drawn or heard.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";

        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>Keeps the last trigger set, so that a caller can read which animation was asked for.</summary>
    public class Animator : Component
    {
        public string lastTrigger;

        public void SetTrigger(string name) => lastTrigger = name;
    }

    /// <summary>Its bounds stand at the object's position, with the size that the scene gives.</summary>
    public class Renderer : Component
    {
        public Vector3 size;

        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 center;

        public Vector2 size;
    }

    public class Collision2D
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
