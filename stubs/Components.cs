/*
 * Stand-in for the engine's built-in components and assets that the scripts touch: Rigidbody2D
 * (its velocity moves the unit each frame unless kinematic), AudioSource and AudioClip (no sound
 * is made), Animator and Sprite.
 */
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public float spatialBlend;
        public float maxDistance = 500f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Sprite : Object
    {
    }
}
