/*
 * Plays a one-second lens-distortion pulse after activeTrue is called. Every frame it rebuilds a
 * quick post-processing volume from a sine of the elapsed time. At rest, the effect stays at zero
 * intensity and unit scale.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class PostProcessControll : MonoBehaviour
{
    PostProcessVolume postProcessVolume;
    bool activePost;
    float timer;
    float sinTime;
    float intensity; //ìúÇÃölìIÉLÅ[
    float scale; //éãòcî‰
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //tureÇ@ÇÃéû
        if (activePost)
        {
            timer += Time.deltaTime;
        }
        if (timer >= 1.0f)
        {
            // Reaching one second ends the pulse and rewinds the timer, which returns the effect
            // to rest.
            activePost = false;
            timer = 0.0f;
        }
        // The quarter-cycle offset starts the sine at 1, so timer 0 gives intensity 0 and scale 1,
        // while timer 0.5 gives sine -1, intensity -80 and scale 0.8.
        sinTime = timer + 0.25f;
        intensity = (Mathf.Sin(sinTime * Mathf.PI * 2) - 1) * 40;//-80~0
        scale = 1.0f + (Mathf.Sin(sinTime * Mathf.PI * 2) - 1) * 0.1f;
        LensDistortion _lensDistortion = ScriptableObject.CreateInstance<LensDistortion>();
        _lensDistortion.enabled.Override(true);
        _lensDistortion.intensity.Override(intensity);
        _lensDistortion.scale.Override(scale);
        if (postProcessVolume != null)
        {
            // The previous frame's volume is destroyed before the new one is made, so volumes do
            // not pile up each frame.
            RuntimeUtilities.DestroyVolume(postProcessVolume, true, true);
        }
        postProcessVolume = PostProcessManager.instance.QuickVolume(gameObject.layer, 0, _lensDistortion);
    }

    public void activeTrue()
    {
        activePost = true;
    }
}
