/*
 * Handles the three class-selection buttons: each plays the camera sound, stores the chosen class
 * on GameController, where DropZone.AddRandomCard reads it to pick the player's deck, shows the
 * interface and board, starts the turn, and hides this panel.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseClass : MonoBehaviour
{
    public GameObject MainInterface;
    public GameObject Board;

    public GameObject gameControllerObj;
    public GameController gameController;

    public AudioSource cameraSound;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an active object tagged GameController; otherwise FindWithTag returns null and the
        // next line throws.
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();
    }

    public void ChooseAlliance()
    {
        cameraSound.Play();
        gameController.className = "Alliance";
        MainInterface.SetActive(true);
        Board.SetActive(true);

        gameController.StartTurn();

        gameObject.SetActive(false);
    }

    public void ChooseUndead()
    {
        cameraSound.Play();
        gameController.className = "Undead";
        MainInterface.SetActive(true);
        Board.SetActive(true);

        gameController.StartTurn();

        gameObject.SetActive(false);
    }

    public void ChooseMagic()
    {
        cameraSound.Play();
        gameController.className = "Magic";
        MainInterface.SetActive(true);
        Board.SetActive(true);

        gameController.StartTurn();

        gameObject.SetActive(false);
    }


}
