/*
 * Each time the object is enabled, switches its AudioSource on or off to match DataManager's
 * sound-effects setting.
 */
using UnityEngine;

public class EnvironmentAudioController : MonoBehaviour {

    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        if (DataManager.instance.getSFXState())
        {
            audioSource.enabled = true;
        }
        else
        {
            audioSource.enabled = false;
        }
    }

}
