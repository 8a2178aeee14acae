using UnityEngine;

public class CardAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Animator animator = GetComponent<Animator>();
        // Starts the card's intro animation state as soon as the card is spawned.
        animator.Play("CardAnim");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
