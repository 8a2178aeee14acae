using UnityEngine;

/// <summary>
/// Replaces a dead card with an empty slot card and frees the slot so it can be filled again.
/// </summary>
public class DestroyedCard : MonoBehaviour
{
    public GameObject parent;

    public GameObject emptyCard;
    public GameObject emptyCardEnemy;

    public CardInfo cardDetails;

    // Start is called before the first frame update
    void Start()
    {
        parent = transform.parent.gameObject;
        cardDetails = GetComponent<CardInfo>();
    }

    void FixedUpdate()
    {
        // The grandparent's name tells the sides apart: "player" uses the player slot components,
        // and anything else is treated as an enemy slot.
        if (parent.transform.parent.name == "player")
        {
            if (cardDetails.hp <= 0)
            {
                // The placeholder goes in before Destroy, and the slot is flagged empty, so the
                // board is never left without a card. Disabled too, as Destroy waits for the frame's
                // end and a later fixed step in this frame would add another placeholder.
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
        }
        else
        {
            if (cardDetails.hp <= 0)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZone>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
        }
    }
}
