using UnityEngine;

/// <summary>
/// Volume is kept in a field and applied every frame, so the slider only needs to call SetVolume.
/// </summary>
public class VolumeManager : MonoBehaviour
{
    float musicVolume = 1f;
    AudioSource audioSrc;

    // Start is called before the first frame update
    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        audioSrc.volume = musicVolume;
    }

    /// <summary>
    /// AudioSource clamps volume to 0 to 1, so values outside that range have no further effect.
    /// </summary>
    public void SetVolume(float vol)
    {
        musicVolume = vol;
    }


}
