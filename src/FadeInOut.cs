/*
 * Plays a fade animation on start and then deactivates the object. With forFadeIn it plays
 * FadeInAnim and hides the object after 1.5 seconds; with forFadeOut it plays FadeOutAnim and
 * hides it after 1 second.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class FadeInOut : MonoBehaviour
{

    public bool forFadeIn;
    public bool forFadeOut;

    private void Start()
    {
        if (forFadeIn == true)
        {
           
            this.gameObject.GetComponent<Animator>().Play("FadeInAnim");
            StartCoroutine(DestroySelf(1.5f));

        }

        if (forFadeOut == true)
        {
          
            this.gameObject.GetComponent<Animator>().Play("FadeOutAnim");
            StartCoroutine(DestroySelf(1.0f));
        }

        
    }

   
    /// <summary>
    /// The object is deactivated rather than destroyed, so it stays in the scene; Start will not
    /// run again if it is re-enabled.
    /// </summary>
    IEnumerator DestroySelf(float seconds)
    {

        yield return new WaitForSeconds(seconds);
        this.gameObject.SetActive(false);
        

    }
}
