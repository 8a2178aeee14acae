/*
 * Raises the damage of one board card by 2 for as long as that card's lane stays occupied. In
 * Start the spell finds where it sits. Its parent is a lane slot named "center", "left 1", "left
 * 2", "right 1" or "right 2". That slot's parent is named "player Baf" or "enemy Baf", which picks
 * the "player" or "enemy" board, found by name. Start then fetches the matching zone and the card
 * under it, and adds the bonus unless the card is tagged WallCard. FixedUpdate polls that zone's
 * IsEmpty flag; once it is set, it fills the spell's own slot with an empty placeholder and
 * removes the spell.
 */
using UnityEngine;

public class DamageUpSpell : MonoBehaviour
{
    /// <summary>
    /// Zone and card for each enemy lane. Start assigns only the pair for this spell's lane, so the
    /// other fields keep whatever the inspector gave them.
    /// </summary>
    [Space]
    [Header("Enemy Board")]
    public GameObject EnemyBoard;
    [Space]
    public EnemyZone EnemyBoardCenter;
    public CardInfo EnemyBoardCenterCard;
    [Space]
    public EnemyZone EnemyBoardLeft1;
    public CardInfo EnemyBoardLeft1Card;
    [Space]
    public EnemyZone EnemyBoardLeft2;
    public CardInfo EnemyBoardLeft2Card;
    [Space]
    public EnemyZone EnemyBoardRight1;
    public CardInfo EnemyBoardRight1Card;
    [Space]
    public EnemyZone EnemyBoardRight2;
    public CardInfo EnemyBoardRight2Card;
    /// <summary>
    /// Prefab placed into this spell's slot when an enemy-side buff ends, so that the slot holds an
    /// object again.
    /// </summary>
    [Space]
    [Header("Empty Card For Destroy Case For Enemy Board")]
    public GameObject emptyCardEnemy;

    /// <summary>
    /// Player-side counterparts of the enemy fields, filled the same way from the DropZone3D zones
    /// of the "player" board.
    /// </summary>
    [Space]
    [Header("Player Board")]
    public GameObject PlayerBoard;
    [Space]
    public DropZone3D PlayerBoardCenter;
    public CardInfo PlayerBoardCenterCard;
    [Space]
    public DropZone3D PlayerBoardLeft1;
    public CardInfo PlayerBoardLeft1Card;
    [Space]
    public DropZone3D PlayerBoardLeft2;
    public CardInfo PlayerBoardLeft2Card;
    [Space]
    public DropZone3D PlayerBoardRight1;
    public CardInfo PlayerBoardRight1Card;
    [Space]
    public DropZone3D PlayerBoardRight2;
    public CardInfo PlayerBoardRight2Card;
    /// <summary>
    /// Prefab placed into this spell's slot when a player-side buff ends.
    /// </summary>
    [Space]
    [Header("Empty Card For Destroy Case")]
    public GameObject emptyCard;

    /// <summary>
    /// Overwritten in Start with the slot object this spell is parented to; the name of that slot's
    /// own parent decides the side in both Start and FixedUpdate.
    /// </summary>
    [Space]
    [Header("Parent GameObject")]
    public GameObject parent;

    /// <summary>
    /// Runs once. The lane name maps to a board child index: center 0, "left 1" 1, "left 2" 2,
    /// "right 1" 3, "right 2" 4, so both boards must keep their zones in that child order. Each
    /// zone must already hold its card as child 0 when this runs, or GetChild fails.
    /// </summary>
    private void Start()
    {
        // Both the side checks below and those in FixedUpdate read the slot's parent name through
        // this field, so it has to be set first.
        parent = this.transform.parent.gameObject;

        if (parent.transform.parent.name == "player Baf")
        {
            // GameObject.Find only matches active objects by name, so the "player" board must be
            // active when the spell starts.
            PlayerBoard = GameObject.Find("player");

            if (this.transform.parent.name == "center")
            {
                PlayerBoardCenter = PlayerBoard.transform.GetChild(0).gameObject.GetComponent<DropZone3D>();
                PlayerBoardCenterCard = PlayerBoardCenter.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                // A card tagged WallCard keeps its damage, but the zone reference is still stored,
                // so the spell goes on watching this lane.
                if (PlayerBoardCenterCard.gameObject.tag != "WallCard")
                {
                    // The bonus is applied once, so a card with damage 3 ends at 5. Nothing in
                    // this class takes the bonus away when the spell is removed.
                    PlayerBoardCenterCard.damage = PlayerBoardCenterCard.damage + 2;

                }
            }

            // Same steps as center, for the zone at board child 1.
            if (this.transform.parent.name == "left 1")
            {
                PlayerBoardLeft1 = PlayerBoard.transform.GetChild(1).gameObject.GetComponent<DropZone3D>();
                PlayerBoardLeft1Card = PlayerBoardLeft1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (PlayerBoardLeft1Card.gameObject.tag != "WallCard")
                {
                    PlayerBoardLeft1Card.damage = PlayerBoardLeft1Card.damage + 2;

                }
            }

            if (this.transform.parent.name == "left 2")
            {
                PlayerBoardLeft2 = PlayerBoard.transform.GetChild(2).gameObject.GetComponent<DropZone3D>();
                PlayerBoardLeft2Card = PlayerBoardLeft2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (PlayerBoardLeft2Card.gameObject.tag != "WallCard")
                {
                    PlayerBoardLeft2Card.damage = PlayerBoardLeft2Card.damage + 2;

                }
            }

            if (this.transform.parent.name == "right 1")
            {
                PlayerBoardRight1 = PlayerBoard.transform.GetChild(3).gameObject.GetComponent<DropZone3D>();
                PlayerBoardRight1Card = PlayerBoardRight1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (PlayerBoardRight1Card.gameObject.tag != "WallCard")
                {
                    PlayerBoardRight1Card.damage = PlayerBoardRight1Card.damage + 2;

                }
            }

            // Same steps for the zone at board child 4, the last lane.
            if (this.transform.parent.name == "right 2")
            {
                PlayerBoardRight2 = PlayerBoard.transform.GetChild(4).gameObject.GetComponent<DropZone3D>();
                PlayerBoardRight2Card = PlayerBoardRight2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (PlayerBoardRight2Card.gameObject.tag != "WallCard")
                {
                    PlayerBoardRight2Card.damage = PlayerBoardRight2Card.damage + 2;

                }
            }
        }

        // This is a separate if rather than an else, but a slot's parent has only one name, so at
        // most one side runs. A name that matches neither side leaves every field as the inspector
        // set it.
        if (parent.transform.parent.name == "enemy Baf")
        {
            EnemyBoard = GameObject.Find("enemy");

            if (this.transform.parent.name == "center")
            {
                // Uses the same lane-to-index mapping as the player side, reading EnemyZone
                // components from the "enemy" board.
                EnemyBoardCenter = EnemyBoard.transform.GetChild(0).gameObject.GetComponent<EnemyZone>();
                EnemyBoardCenterCard = EnemyBoardCenter.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (EnemyBoardCenterCard.gameObject.tag != "WallCard")
                {
                    EnemyBoardCenterCard.damage = EnemyBoardCenterCard.damage + 2;

                }
            }

            if (this.transform.parent.name == "left 1")
            {
                EnemyBoardLeft1 = EnemyBoard.transform.GetChild(1).gameObject.GetComponent<EnemyZone>();
                EnemyBoardLeft1Card = EnemyBoardLeft1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (EnemyBoardLeft1Card.gameObject.tag != "WallCard")
                {
                    EnemyBoardLeft1Card.damage = EnemyBoardLeft1Card.damage + 2;

                }
            }

            if (this.transform.parent.name == "left 2")
            {
                EnemyBoardLeft2 = EnemyBoard.transform.GetChild(2).gameObject.GetComponent<EnemyZone>();
                EnemyBoardLeft2Card = EnemyBoardLeft2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (EnemyBoardLeft2Card.gameObject.tag != "WallCard")
                {
                    EnemyBoardLeft2Card.damage = EnemyBoardLeft2Card.damage + 2;

                }
            }

            if (this.transform.parent.name == "right 1")
            {
                EnemyBoardRight1 = EnemyBoard.transform.GetChild(3).gameObject.GetComponent<EnemyZone>();
                EnemyBoardRight1Card = EnemyBoardRight1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                if (EnemyBoardRight1Card.gameObject.tag != "WallCard")
                {
                    EnemyBoardRight1Card.damage = EnemyBoardRight1Card.damage + 2;

                }
            }

            if (this.transform.parent.name == "right 2")
            {
                EnemyBoardRight2 = EnemyBoard.transform.GetChild(4).gameObject.GetComponent<EnemyZone>();
                EnemyBoardRight2Card = EnemyBoardRight2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();

                // The WallCard rule applies to enemy cards exactly as it does to player cards.
                if (EnemyBoardRight2Card.gameObject.tag != "WallCard")
                {
                    EnemyBoardRight2Card.damage = EnemyBoardRight2Card.damage + 2;

                }
            }
        }
    }




    /// <summary>
    /// Polls every physics step until the watched lane's zone reports it is empty.
    /// </summary>
    private void FixedUpdate()
    {
        if (parent.transform.parent.name == "player Baf")
        {
            // The lane-name test comes first, so && short-circuits and zone fields that Start did
            // not assign for other lanes are never read.
            if (this.transform.parent.name == "center" && PlayerBoardCenter.IsEmpty == true)
            {
                // When the buffed lane empties, an empty placeholder is put in the slot and the
                // slot is marked empty. The spell is then removed, so the buff ends with its card,
                // and disabled, as a later fixed step in this frame would add another placeholder.
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            // Same handling as center, watching the zone at board child 1.
            if (this.transform.parent.name == "left 1" && PlayerBoardLeft1.IsEmpty == true)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            if (this.transform.parent.name == "left 2" && PlayerBoardLeft2.IsEmpty == true)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            if (this.transform.parent.name == "right 1" && PlayerBoardRight1.IsEmpty == true)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            // Same handling for the zone at board child 4.
            if (this.transform.parent.name == "right 2" && PlayerBoardRight2.IsEmpty == true)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }
        }
        else
        {
            // Every side name other than "player Baf" ends up here, so this branch relies on Start
            // having taken the "enemy Baf" path and assigned the enemy zone for this lane.
            if (this.transform.parent.name == "center" && EnemyBoardCenter.IsEmpty == true)
            {
                // The enemy placeholder prefab and the EnemyZoneBaf flag replace their player-side
                // counterparts; otherwise the steps match the player branch.
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            if (this.transform.parent.name == "left 1" && EnemyBoardLeft1.IsEmpty == true)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            if (this.transform.parent.name == "left 2" && EnemyBoardLeft2.IsEmpty == true)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            if (this.transform.parent.name == "right 1" && EnemyBoardRight1.IsEmpty == true)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }

            // Only one lane name can match, so after a removal the remaining checks in the same
            // call all fail and no second placeholder is created.
            if (this.transform.parent.name == "right 2" && EnemyBoardRight2.IsEmpty == true)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(this.gameObject);
                this.enabled = false;
            }
        }
    }
}
