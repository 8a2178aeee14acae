/*
 * Plays the hover or click clip as a one-shot on the shared audio source, so a new sound does not
 * cut off one already playing.
 */
using UnityEngine;

public class buttonSound : MonoBehaviour
{
    public AudioSource mySource;
    public AudioClip hover;
    public AudioClip click;

    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void HoverSound()
    {
        mySource.PlayOneShot(hover);
    }
    public void ClickSound()
    {
        mySource.PlayOneShot(click);
    }
}
