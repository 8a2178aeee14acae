/*
 * Acts as one of the player's five buff slots, each paired by name with a character slot on the
 * board object named player. Releasing a dragged DamageUpCard or HpUpCard here places the matching
 * buff model only when this slot is free and its paired character slot holds a card; CardDropped
 * is then set so DragAndDrop.OnEndDrag consumes the hand card, spends an action and draws a new
 * spell. Any other drop leaves CardDropped false and the card returns to the hand.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropZone3D_ForBaf : MonoBehaviour
{
    /// <summary>
    /// Model prefabs for the two buff kinds.
    /// </summary>
    public GameObject damageUp;
    public GameObject hpUp;
    public GameObject emptyCard;

    public GameObject gameControllerObj;
    public GameController gameController;

    /// <summary>
    /// Found by name in Start, so a GameObject named player must exist; DestroyedCard uses the same
    /// name to tell player cards from enemy ones.
    /// </summary>
    public GameObject PlayerBoard;

    public DropZone3D PlayerBoardCenter;
    public DropZone3D PlayerBoardLeft1;
    public DropZone3D PlayerBoardLeft2;
    public DropZone3D PlayerBoardRight1;
    public DropZone3D PlayerBoardRight2;

    public bool mouseEnter;
    public bool IsEmpty = true;
    // Start is called before the first frame update

    private void Start()
    {
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();

        PlayerBoard = GameObject.Find("player");

        // Children are taken by position: 0 must be center, 1 and 2 left 1 and left 2, 3 and 4
        // right 1 and right 2, each with DropZone3D, or the pairing below checks the wrong slot.
        PlayerBoardCenter = PlayerBoard.transform.GetChild(0).gameObject.GetComponent<DropZone3D>();
        PlayerBoardLeft1 = PlayerBoard.transform.GetChild(1).gameObject.GetComponent<DropZone3D>();
        PlayerBoardLeft2 = PlayerBoard.transform.GetChild(2).gameObject.GetComponent<DropZone3D>();
        PlayerBoardRight1 = PlayerBoard.transform.GetChild(3).gameObject.GetComponent<DropZone3D>();
        PlayerBoardRight2 = PlayerBoard.transform.GetChild(4).gameObject.GetComponent<DropZone3D>();
    }

    private void Update()
    {
    }

    public void OnMouseEnter()
    {
        mouseEnter = true;
    }

    /// <summary>
    /// Same release test as DropZone3D.OnMouseOver: runs each frame under the cursor and fires only
    /// in the frame the left button comes up during a drag.
    /// </summary>
    public void OnMouseOver()
    {
        if (mouseEnter == true)
        {
            if (gameController.CardOnDrag == true && Input.GetMouseButtonUp(0))
            {
                // Character tags are left to DropZone3D.
                if (gameController.CardOnDragName == "DamageUpCard" || gameController.CardOnDragName == "HpUpCard")
                {
                    // This slot takes a buff only while IsEmpty is true, and this class only ever
                    // sets it to false.
                    if (IsEmpty == true)
                    {
                        // The slot's own GameObject name picks its paired character slot. Example:
                        // an HpUpCard released over left 1 while PlayerBoardLeft1.IsEmpty is false
                        // creates hpUp here; if left 1 has no card, nothing happens and the hand
                        // card goes back. A name matching none of the five places nothing.
                        if (gameObject.name == "center" && PlayerBoardCenter.IsEmpty == false)
                        {
                            // Flag first, then old children such as a placeholder are removed
                            // before the buff model is added as a child at the slot's position.
                            IsEmpty = false;
                            foreach (Transform child in transform)
                            {
                                Destroy(child.gameObject);
                            }

                            if (gameController.CardOnDragName == "DamageUpCard")
                            {
                                Debug.Log("DamageUp card placed in " + name);
                                Instantiate(damageUp, transform.position, damageUp.transform.rotation, transform);
                                // Read and reset by DragAndDrop.OnEndDrag, which then calls
                                // DropZone.AddRandomSpell because the tag is a buff.
                                gameController.CardDropped = true;
                            }

                            if (gameController.CardOnDragName == "HpUpCard")
                            {
                                Debug.Log("HpUp card placed in " + name);
                                Instantiate(hpUp, transform.position, hpUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }
                        }

                        // Same steps as center, paired with PlayerBoardLeft1.
                        if (gameObject.name == "left 1" && PlayerBoardLeft1.IsEmpty == false)
                        {
                            IsEmpty = false;
                            foreach (Transform child in transform)
                            {
                                Destroy(child.gameObject);
                            }

                            if (gameController.CardOnDragName == "DamageUpCard")
                            {
                                Debug.Log("DamageUp card placed in " + name);
                                Instantiate(damageUp, transform.position, damageUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }

                            if (gameController.CardOnDragName == "HpUpCard")
                            {
                                Debug.Log("HpUp card placed in " + name);
                                Instantiate(hpUp, transform.position, hpUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }
                        }

                        // Same steps, paired with PlayerBoardLeft2.
                        if (gameObject.name == "left 2" && PlayerBoardLeft2.IsEmpty == false)
                        {
                            IsEmpty = false;
                            foreach (Transform child in transform)
                            {
                                Destroy(child.gameObject);
                            }

                            if (gameController.CardOnDragName == "DamageUpCard")
                            {
                                Debug.Log("DamageUp card placed in " + name);
                                Instantiate(damageUp, transform.position, damageUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }

                            if (gameController.CardOnDragName == "HpUpCard")
                            {
                                Debug.Log("HpUp card placed in " + name);
                                Instantiate(hpUp, transform.position, hpUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }
                        }

                        // Same steps, paired with PlayerBoardRight1.
                        if (gameObject.name == "right 1" && PlayerBoardRight1.IsEmpty == false)
                        {
                            IsEmpty = false;
                            foreach (Transform child in transform)
                            {
                                Destroy(child.gameObject);
                            }

                            if (gameController.CardOnDragName == "DamageUpCard")
                            {
                                Debug.Log("DamageUp card placed in " + name);
                                Instantiate(damageUp, transform.position, damageUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }

                            if (gameController.CardOnDragName == "HpUpCard")
                            {
                                Debug.Log("HpUp card placed in " + name);
                                Instantiate(hpUp, transform.position, hpUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }
                        }

                        // Same steps, paired with PlayerBoardRight2.
                        if (gameObject.name == "right 2" && PlayerBoardRight2.IsEmpty == false)
                        {
                            IsEmpty = false;
                            foreach (Transform child in transform)
                            {
                                Destroy(child.gameObject);
                            }

                            if (gameController.CardOnDragName == "DamageUpCard")
                            {
                                Debug.Log("DamageUp card placed in " + name);
                                Instantiate(damageUp, transform.position, damageUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }

                            if (gameController.CardOnDragName == "HpUpCard")
                            {
                                Debug.Log("HpUp card placed in " + name);
                                Instantiate(hpUp, transform.position, hpUp.transform.rotation, transform);
                                gameController.CardDropped = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing the flag stops OnMouseOver from acting until the cursor returns.
    /// </summary>
    public void OnMouseExit()
    {
        mouseEnter = false;
    }
}
