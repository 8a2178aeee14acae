/*
 * Acts as one of the player's five board slots for character cards. While a hand card is dragged,
 * releasing the left button over this slot's collider, if the slot is free and the card is not a
 * buff, clears the slot's children, creates the model prefab matching the dragged card's tag, and
 * sets GameController.CardDropped so DragAndDrop.OnEndDrag spends the action and refills the hand.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropZone3D : MonoBehaviour
{
    /// <summary>
    /// Model prefabs, one per character card tag checked in OnMouseOver.
    /// </summary>
    public GameObject warrior;
    public GameObject wizard;
    public GameObject archer;
    public GameObject habitant;
    public GameObject berserk;
    public GameObject scout;
    public GameObject skeleton;
    public GameObject wall;
    public GameObject vampire;
    public GameObject zombie;

    public GameObject gameControllerObj;
    public GameController gameController;

    /// <summary>
    /// Set by OnMouseEnter and cleared by OnMouseExit; OnMouseOver acts only while it is true.
    /// </summary>
    public bool mouseEnter;
    /// <summary>
    /// Set to false when a card is placed and back to true by DestroyedCard when that card's hp
    /// reaches 0 or below; DropZone3D_ForBaf reads it to allow a buff only on an occupied slot.
    /// </summary>
    public bool IsEmpty = true;
    // Start is called before the first frame update

    public void Start()
    {
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();
    }

    public void Update()
    {
    }

    public void OnMouseEnter()
    {
        mouseEnter = true;
    }

    /// <summary>
    /// Unity calls this each frame the cursor stays over the collider, and GetMouseButtonUp is true
    /// only in the frame of release, so a drop registers once per release.
    /// </summary>
    public void OnMouseOver()
    {
        if (mouseEnter == true)
        {
            if (gameController.CardOnDrag == true && Input.GetMouseButtonUp(0) && IsEmpty == true)
            {
                // DamageUpCard and HpUpCard are left to DropZone3D_ForBaf.
                if (gameController.CardOnDragName != "DamageUpCard" && gameController.CardOnDragName != "HpUpCard")
                {
                    // The flag is set and the children, such as the empty placeholder, are removed
                    // before the tag is matched.
                    IsEmpty = false;
                    foreach (Transform child in transform)
                    {
                        Destroy(child.gameObject);
                    }

                    if (gameController.CardOnDragName == "ArcherCard")
                    {
                        Debug.Log("Archer card placed in " + name);
                        // The model becomes a child of the slot at its position, keeping the
                        // prefab's rotation; DestroyedCard later reads this parent.
                        Instantiate(archer, transform.position, archer.transform.rotation, transform);
                        // CardDropped tells DragAndDrop.OnEndDrag to destroy the hand card instead
                        // of returning it.
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "WizardCard")
                    {
                        Debug.Log("Wizard card placed in " + name);
                        Instantiate(wizard, transform.position, wizard.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "WarriorCard")
                    {
                        Debug.Log("Warrior card placed in " + name);
                        Instantiate(warrior, transform.position, warrior.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "BerserkCard")
                    {
                        Debug.Log("Berserk card placed in " + name);
                        Instantiate(berserk, transform.position, berserk.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "HabitantCard")
                    {
                        Debug.Log("Habitant card placed in " + name);
                        Instantiate(habitant, transform.position, habitant.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "ScoutCard")
                    {
                        Debug.Log("Scout card placed in " + name);
                        Instantiate(scout, transform.position, scout.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "SkeletonCard")
                    {
                        Debug.Log("Skeleton card placed in " + name);
                        Instantiate(skeleton, transform.position, skeleton.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "WallCard")
                    {
                        Debug.Log("Wall card placed in " + name);
                        Instantiate(wall, transform.position, wall.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "VampireCard")
                    {
                        Debug.Log("Vampire card placed in " + name);
                        Instantiate(vampire, transform.position, vampire.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                    if (gameController.CardOnDragName == "ZombieCard")
                    {
                        Debug.Log("Zombie card placed in " + name);
                        Instantiate(zombie, transform.position, zombie.transform.rotation, transform);
                        gameController.CardDropped = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing the flag stops OnMouseOver from acting until the cursor enters again.
    /// </summary>
    public void OnMouseExit()
    {
        mouseEnter = false;
    }
}
