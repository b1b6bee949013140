// A stand-in for the post-processing package of the Unity engine: it keeps the volumes that are
// made and destroyed, with their settings, and renders nothing. Host reads the live volumes.
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public class ParameterOverride<T>
    {
        public bool overrideState;
        public T value;

        public void Override(T x)
        {
            overrideState = true;
            value = x;
        }
    }

    public class PostProcessEffectSettings : ScriptableObject
    {
        public ParameterOverride<bool> enabled = new ParameterOverride<bool>();
    }

    public class LensDistortion : PostProcessEffectSettings
    {
        public ParameterOverride<float> intensity = new ParameterOverride<float>();
        public ParameterOverride<float> scale = new ParameterOverride<float>();
    }

    public class PostProcessVolume
    {
        public List<PostProcessEffectSettings> settings;
    }

    public sealed class PostProcessManager
    {
        public static PostProcessManager instance { get; } = new PostProcessManager();

        // Host-side: the live volumes.
        public readonly List<PostProcessVolume> volumes = new List<PostProcessVolume>();

        public PostProcessVolume QuickVolume(int layer, float priority, params PostProcessEffectSettings[] settings)
        {
            var volume = new PostProcessVolume { settings = new List<PostProcessEffectSettings>(settings) };
            volumes.Add(volume);
            return volume;
        }
    }

    public static class RuntimeUtilities
    {
        public static void DestroyVolume(PostProcessVolume volume, bool destroyProfile, bool destroyGameObject = false)
        {
            PostProcessManager.instance.volumes.Remove(volume);
        }
    }
}
