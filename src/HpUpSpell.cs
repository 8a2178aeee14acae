/*
 * Buff card that adds 2 hp to the card in the matching board zone, then replaces itself with an
 * empty placeholder once that zone empties. The buff sits in a slot whose name ("center", "left
 * 1", "left 2", "right 1", "right 2") picks the zone. The slot's own parent, "player Baf" or
 * "enemy Baf", picks the side. Start finds and boosts the card once, and FixedUpdate then polls
 * that zone's IsEmpty each fixed step. The zone fields are filled only in Start, which Unity runs
 * before the first FixedUpdate of an enabled component.
 */
using UnityEngine;

public class HpUpSpell : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start, and only when the buff sits on the enemy side.
    /// </summary>
    [Space]
    [Header("Enemy Board")]
    public GameObject EnemyBoard;
    
    /// <summary>
    /// Start fills only the zone and card pair that matches this buff's slot name; the code never
    /// touches the other four pairs.
    /// </summary>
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
    /// Placeholder prefab that FixedUpdate instantiates into an enemy buff slot once its zone
    /// empties, so it must be assigned.
    /// </summary>
    [Space]
    [Header("Empty Card For Destroy Case For Enemy Board")]
    public GameObject emptyCardEnemy;

    [Space]
    [Header("Player Board")]
    public GameObject PlayerBoard;

    /// <summary>
    /// As with the enemy pairs, only the pair matching the slot is filled, here from the children
    /// of the "player" board.
    /// </summary>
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
    /// Placeholder prefab for the player side, spawned into the buff slot when the buffed zone
    /// empties.
    /// </summary>
    [Space]
    [Header("Empty Card For Destroy Case")]
    public GameObject emptyCard;

    /// <summary>
    /// Start overwrites this with the buff's direct parent, the slot.
    /// </summary>
    [Space]
    [Header("Parent GameObject")]
    public GameObject parent;

    // Start is called before the first frame update
    void Start()
    {
        // Later checks read both this slot's name and its parent's name, so the buff must stay
        // parented to its slot.
        parent = transform.parent.gameObject; // Getting the parent slot
        if (parent.transform.parent.name == "player Baf") // Check if it's player or enemy
        {   
            
            // Find matches by name among active objects; children 0 to 4 of "player" are taken as
            // center, left 1, left 2, right 1 and right 2, in that order.
            PlayerBoard = GameObject.Find("player"); // Getting player board
            // Names are compared exactly, so at most one of these five blocks runs, and a slot
            // with any other name boosts nothing.
            if (transform.parent.name == "center") // Getting zone card
            {
                PlayerBoardCenter = PlayerBoard.transform.GetChild(0).gameObject.GetComponent<DropZone3D>();
                // The zone's first child is taken as the occupying card, so a card with CardInfo
                // must already be there when the buff starts.
                PlayerBoardCenterCard = PlayerBoardCenter.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                // Start runs once per instance, so each buff adds 2 only once: a 3 hp card becomes
                // 5.
                PlayerBoardCenterCard.hp += 2; //Card hp +2 in center zone
            } //The rest is similar 
            if (transform.parent.name == "left 1")
            {
                PlayerBoardLeft1 = PlayerBoard.transform.GetChild(1).gameObject.GetComponent<DropZone3D>();
                PlayerBoardLeft1Card = PlayerBoardLeft1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                PlayerBoardLeft1Card.hp += 2;
            }
            if (transform.parent.name == "left 2")
            {
                PlayerBoardLeft2 = PlayerBoard.transform.GetChild(2).gameObject.GetComponent<DropZone3D>();
                PlayerBoardLeft2Card = PlayerBoardLeft2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                PlayerBoardLeft2Card.hp += 2;
            }
            if (transform.parent.name == "right 1")
            {
                PlayerBoardRight1 = PlayerBoard.transform.GetChild(3).gameObject.GetComponent<DropZone3D>();
                PlayerBoardRight1Card = PlayerBoardRight1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                PlayerBoardRight1Card.hp += 2;
            }
            if (transform.parent.name == "right 2")
            {
                // GetChild(4) throws if the board has fewer than five children, so the board needs
                // all five zones.
                PlayerBoardRight2 = PlayerBoard.transform.GetChild(4).gameObject.GetComponent<DropZone3D>();
                PlayerBoardRight2Card = PlayerBoardRight2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                PlayerBoardRight2Card.hp += 2;
            }
        }
        // Repeat it for enemy board
        if (parent.transform.parent.name == "enemy Baf") 
        {   
            // Same child order as the player board, but these zones carry EnemyZone instead of
            // DropZone3D.
            EnemyBoard = GameObject.Find("enemy");
            if (transform.parent.name == "center")
            {
                EnemyBoardCenter = EnemyBoard.transform.GetChild(0).gameObject.GetComponent<EnemyZone>();
                EnemyBoardCenterCard = EnemyBoardCenter.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                EnemyBoardCenterCard.hp += 2;
            }
            if (transform.parent.name == "left 1")
            {
                EnemyBoardLeft1 = EnemyBoard.transform.GetChild(1).gameObject.GetComponent<EnemyZone>();
                EnemyBoardLeft1Card = EnemyBoardLeft1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                EnemyBoardLeft1Card.hp += 2;
            }
            if (transform.parent.name == "left 2")
            {
                EnemyBoardLeft2 = EnemyBoard.transform.GetChild(2).gameObject.GetComponent<EnemyZone>();
                EnemyBoardLeft2Card = EnemyBoardLeft2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                EnemyBoardLeft2Card.hp += 2;
            }
            if (transform.parent.name == "right 1")
            {
                EnemyBoardRight1 = EnemyBoard.transform.GetChild(3).gameObject.GetComponent<EnemyZone>();
                EnemyBoardRight1Card = EnemyBoardRight1.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                EnemyBoardRight1Card.hp += 2;
            }
            if (transform.parent.name == "right 2")
            {
                EnemyBoardRight2 = EnemyBoard.transform.GetChild(4).gameObject.GetComponent<EnemyZone>();
                EnemyBoardRight2Card = EnemyBoardRight2.transform.GetChild(0).gameObject.GetComponent<CardInfo>();
                EnemyBoardRight2Card.hp += 2;
            }
        }
    }

    // FixedUpdate is called at a fixed time step
    void FixedUpdate()
    {
        // Before destroying empty card placing in place of card
        // Repeat it for all zones
        if (parent.transform.parent.name == "player Baf")
        {   
            // The slot-name test comes first so that && short-circuits: only the zone field that
            // Start filled is ever read.
            if (transform.parent.name == "center" && PlayerBoardCenter.IsEmpty)
            {
                // The placeholder is placed at the slot's position with the prefab's own rotation
                // and parented to the slot this buff is about to leave.
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                // Marks the slot as empty on its DropZone3D_ForBaf component, which the slot must
                // carry.
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                // Destroy takes effect at the end of the frame, so later checks in this step still
                // run on this object; disabled, it gets no later fixed step in this frame.
                Destroy(gameObject); // And destroying this buff card
                enabled = false;
            }
            if (transform.parent.name == "left 1" && PlayerBoardLeft1.IsEmpty)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
            if (transform.parent.name == "left 2" && PlayerBoardLeft2.IsEmpty)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
            if (transform.parent.name == "right 1" && PlayerBoardRight1.IsEmpty)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
            if (transform.parent.name == "right 2" && PlayerBoardRight2.IsEmpty)
            {
                Instantiate(emptyCard, parent.transform.position, emptyCard.transform.rotation, parent.transform);
                parent.GetComponent<DropZone3D_ForBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
        }
        else
        {   
            // This branch serves every slot whose parent is not "player Baf"; its zone fields are
            // the ones Start filled for "enemy Baf".
            if (transform.parent.name == "center" && EnemyBoardCenter.IsEmpty)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                // Enemy slots carry EnemyZoneBaf rather than DropZone3D_ForBaf, so the flag is set
                // there.
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
            if (transform.parent.name == "left 1" && EnemyBoardLeft1.IsEmpty)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
            if (transform.parent.name == "left 2" && EnemyBoardLeft2.IsEmpty)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
            if (transform.parent.name == "right 1" && EnemyBoardRight1.IsEmpty)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
            if (transform.parent.name == "right 2" && EnemyBoardRight2.IsEmpty)
            {
                Instantiate(emptyCardEnemy, parent.transform.position, emptyCardEnemy.transform.rotation, parent.transform);
                parent.GetComponent<EnemyZoneBaf>().IsEmpty = true;
                Destroy(gameObject);
                enabled = false;
            }
        }
    }
}
