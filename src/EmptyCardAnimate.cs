/*
 * Drives a placeholder slot's Animator each frame: while GameController reports a card drag it
 * plays EmptyCardAnimation, and otherwise it switches back to New State.
 */
using UnityEngine;

public class EmptyCardAnimate : MonoBehaviour
{
    public GameObject gameControllerObj;
    public GameController gameController;

    private void Start()
    {
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gameController.CardOnDrag == true)
        {
            Animator animator = GetComponent<Animator>();
            animator.Play("EmptyCardAnimation");
        }
        else
        {
            Animator animator = GetComponent<Animator>();
            animator.Play("New State");
        }

    }
}
