/*
 * ShowComingSoon shows the ComingSoon object and starts a coroutine that hides it again three
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;

public class MultiplayerButton : MonoBehaviour
{
    

    [SerializeField]
    GameObject ComingSoon;

    public void ShowComingSoon()
    {
        ComingSoon.SetActive(true);
       
        StartCoroutine(stopComingSoon());


    }

    /// <summary>
    /// Each call hides ComingSoon three seconds after its own start, even when a later click came
    /// in between.
    /// </summary>
    IEnumerator stopComingSoon()
    {
        yield return new WaitForSeconds(3f);
        ComingSoon.SetActive(false);
    }
}
