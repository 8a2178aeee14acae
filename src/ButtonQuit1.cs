/*
 * QuitGame closes the running application through Application.Quit.
 */
using UnityEngine.UI;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;

public class ButtonQuit1 : MonoBehaviour
{

    public void QuitGame()
    {
       Application.Quit();
    }



}
