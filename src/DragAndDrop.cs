/*
 * Lets the player drag a hand card while GameController has actions left, publishing the drag
 * through shared GameController fields that the 3D slots read. On release, a card a slot accepted
 * (CardDropped set) is destroyed, replaced in the hand by a new draw of the same kind, and costs
 * one action; otherwise it goes back to its hand parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDrop : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    public GameObject gameControllerObj;
    public GameController gameController;

    public DropZone CardsZone;

    public Transform parentToReturnTo;

    public void Start()
    {
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();
        GameObject CardsObj = GameObject.FindWithTag("PlayerCardsZone");
        CardsZone = CardsObj.GetComponent<DropZone>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (gameController.actions > 0)
        {
            gameController.CardOnDrag = true;
            // The tag is the key DropZone3D and DropZone3D_ForBaf match against, such as
            // ArcherCard or HpUpCard.
            gameController.CardOnDragName = tag;

            parentToReturnTo = transform.parent;
            // Moving it up one level takes it out of the hand zone while it follows the pointer.
            transform.SetParent(transform.parent.parent);
            gameController.DropCard = gameObject;

            // Lets pointer events pass through the dragged card to what lies beneath, so
            // DropZone.OnDrop can fire.
            GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (gameController.actions > 0)
        {
            transform.position = eventData.position;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (gameController.actions > 0)
        {
            if (gameController.CardDropped == false)
            {
                gameController.DropCard = null;
                gameController.CardOnDrag = false;
                gameController.CardOnDragName = null;
                // parentToReturnTo may have been changed by DropZone.OnDrop during the drag.
                transform.SetParent(parentToReturnTo);
                GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
            else
            {
                gameController.CardDropped = false;
                Destroy(gameController.DropCard);
                if (gameController.CardOnDragName != "DamageUpCard" && gameController.CardOnDragName != "HpUpCard")
                {
                    CardsZone.AddRandomCard();
                }
                else
                {
                    CardsZone.AddRandomSpell();
                }
                gameController.DropCard = null;
                gameController.CardOnDrag = false;
                gameController.CardOnDragName = null;
                gameController.actions--;
            }
        }
    }
}
