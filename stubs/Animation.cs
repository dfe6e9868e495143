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

    public class AudioClip : Object { }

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

    public class Sprite : Object { }
    public class Texture : Object { }
    public class ParticleSystem : Component { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, aspect = 16f / 9;
    }

    public class Canvas : Behaviour { }
}
