// Stand-in for Unity's animation, audio, particle and renderer components: they hold their state and
// draw or sound nothing. Clips are blank (no length), so what plays is at its end at once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime, length;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        float normalizedTime = 1f;

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        /// <summary>
        /// Whatever time is asked, the state is stored as at its end (at least 1), so it reads as
        /// finished at once, while Unity starts it at the given time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { this.normalizedTime = Math.Max(normalizedTime, 1f); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = normalizedTime, length = 0f };
        }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
    }

    public class AnimationState
    {
        public float time, speed = 1f;
        public float length { get { return 0f; } }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationClip defaultClip;
        AnimationState playing;

        /// <summary>The default clip: a blank one named after the object, as the prefab's is not shipped.</summary>
        public AnimationClip clip
        {
            get { return defaultClip ?? (defaultClip = new AnimationClip { name = gameObject.name }); }
            set { defaultClip = value; }
        }
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                // An unknown name creates a state here, while Unity's indexer gives null for a
                // clip the component lacks.
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
                return s;
            }
        }
        public bool isPlaying { get { return playing != null && (playing.speed < 0f ? playing.time > 0f : playing.time < playing.length); } }
        public bool Play() { return Play(clip.name); }
        public bool Play(string animation)
        {
            // This is always true, even for a name with no clip, while Unity's Play returns false
            // when the clip cannot be played.
            playing = this[animation];
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        float startedAt;
        bool playing;
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public bool isPlaying { get { return playing && clip != null && (loop || Time.unscaledTime - startedAt < clip.length); } }
        public void Play() { playing = true; startedAt = Time.unscaledTime; }
        public void Stop() { playing = false; }
        /// <summary>Plays a clip over what plays: blank clips end at once.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public class Renderer : Component
    {
        Material shared;
        public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
    }
}
