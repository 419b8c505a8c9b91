// Stand-in for the Unity engine (not Unity's code): renderer, materials, textures, sprites, animation,
// audio and particles. Nothing is drawn or played: each records what it is told.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        // A blank placeholder material.
        public Material(string name) => this.name = name;

        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
        public void SetTexture(string propertyName, Texture value) => textures[propertyName] = value;
        public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out Texture t) ? t : null;
    }

    public class Renderer : Component
    {
        Material materialValue;
        [NonSerialized] bool ownMaterial;

        // As in Unity, reading the material gives this renderer its own copy of it.
        public Material material
        {
            get
            {
                if (!ownMaterial && materialValue != null)
                {
                    materialValue = new Material(materialValue) { name = materialValue.name + " (Instance)" };
                    ownMaterial = true;
                }
                return materialValue;
            }
            set
            {
                materialValue = value;
                ownMaterial = false;
            }
        }

        public Material sharedMaterial => materialValue;
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name makes a new state here, where Unity gives null.
                if (!states.TryGetValue(name, out AnimationState state))
                    states[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string animation)
        {
            // This stub always returns true, while Unity returns false when the animation cannot
            // be played.
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        /// <summary>
        /// The clip is ignored and nothing is recorded here, while Unity plays it.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
