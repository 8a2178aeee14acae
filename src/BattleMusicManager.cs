using UnityEngine;

/// <summary>
/// Plays the clips in order and wraps to the first when the last one finishes.
/// </summary>
public class BattleMusicManager : MonoBehaviour
{
    /// <summary>
    /// Sets where the index wraps, so it must not be more than music.Length.
    /// </summary>
    public int size;
    public AudioClip[] music;
    public int index;

    private AudioSource musicSource;

    // Start is called before the first frame update
    void Start()
    {
        musicSource = GetComponent<AudioSource>();
        musicSource.clip = music[index];
        musicSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // isPlaying is also false while the app is paused or unfocused, so the next clip only
        // comes while the app has focus.
        if (musicSource.isPlaying == false && Application.isFocused)
        {
            index++;
            if (index == size)
            {
                index = 0;
            }
            musicSource.clip = music[index];
            musicSource.Play();
        }
    }
}
