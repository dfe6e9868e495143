// Stand-in for the Unity engine: Animator, sound, sprites, textures, particles, camera, canvas as plain state (no renderer, no audio).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string defaultState;
        public string state { get; private set; }
        internal float time;

        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            state = stateName;
            time = normalizedTime;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = time };
        internal override void DoEnable() => Play(defaultState);
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public sealed class AudioClip : Object
    {
        AudioClip() { }
        /// <summary>
        /// Only the name is kept in this stub, whereas Unity's AudioClip.Create allocates a clip
        /// with the given samples, channels and frequency.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return new AudioClip { name = name }; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        internal bool playing;
        internal List<AudioClip> shots = new();

        public bool isPlaying => playing;
        public void Play() => playing = live && clip;
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip c) { if (live) shots.Add(c); }
        internal override void DoDisable() => playing = false;
    }

    public sealed class Sprite : Object
    {
        Sprite() { }
        /// <summary>
        /// This stub ignores rect and pivot, which Unity's Sprite.Create uses to define the
        /// sprite's area and pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }
    public struct Rect { public Rect(float x, float y, float width, float height) { } }
    public class Texture : Object { protected Texture() { } }
    public class Texture2D : Texture { public Texture2D(int width, int height) { } }
    public class ParticleSystem : Component { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, aspect = 16f / 9;
    }

    public class Canvas : Behaviour { }
}
