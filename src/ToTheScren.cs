/*
 * Loads the scene at a build index, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToTheScren : MonoBehaviour
{
    public void SceneLoad(int index)
    {
        SceneManager.LoadScene(index);
    }
}
