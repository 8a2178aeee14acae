/*
 * Resolves one combat round between the player board and the enemy board. FightCards turns on
 * BlockPanel and caches each board's five lane zones and cards from this object's children 0 and
 * 1. It then starts both board animations and, one second later, calls StartFight. StartFight
 * shakes the camera, plays the ram sound and pits each player card against the enemy card in the
 * same lane, or against the opposing tower if that lane is empty. It then shows each tower's hp
 * change, runs the enemy AI with 2 actions, clears the cached references, and gives the player 2
 * actions and a new turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;

public class Fight : MonoBehaviour
{
    [Space]
    [Header("Game Constroller")]
    public GameObject gameControllerObj;
    /// <summary>
    /// Found in Start by tag; used at the end of each round to hand actions back to the player.
    /// </summary>
    public GameController gameController;

    [Header("Player Tower HP")]
    public TowerDetail PlayerTowerHp;
    [Header("Enemy Tower HP")]
    public TowerDetail EnemyTowerHp;
    /// <summary>
    /// Each field first holds a tower's hp snapshot taken before a round, then is overwritten with
    /// that tower's change over the round, for display.
    /// </summary>
    int lastPlayerTowerHp;
    int lastEnemyTowerHp;

    [Space]
    public GameObject PlayerBeatTowerText;
    public GameObject EnemyBeatTowerText;

    /// <summary>
    /// Filled by GetPlayerBoardDetail and emptied by removePlayerBoardDetails, so these are only
    /// valid between FightCards and the end of StartFight.
    /// </summary>
    [Header("Player Board")]
    public GameObject playerBoard;
    [Space]
    public GameObject playerBoardCenter;
    public GameObject playerBoardCenterCard;
    [Space]
    public GameObject playerBoardLeft1;
    public GameObject playerBoardLeft1Card;
    [Space]
    public GameObject playerBoardLeft2;
    public GameObject playerBoardLeft2Card;
    [Space]
    public GameObject playerBoardRight1;
    public GameObject playerBoardRight1Card;
    [Space]
    public GameObject playerBoardRight2;
    public GameObject playerBoardRight2Card;

    /// <summary>
    /// Enemy counterparts, filled and emptied by the matching enemy methods.
    /// </summary>
    [Header("Enemy Board")]
    public GameObject enemyBoard;
    [Space]
    public GameObject enemyBoardCenter;
    public GameObject enemyBoardCenterCard;
    [Space]
    public GameObject enemyBoardLeft1;
    public GameObject enemyBoardLeft1Card;
    [Space]
    public GameObject enemyBoardLeft2;
    public GameObject enemyBoardLeft2Card;
    [Space]
    public GameObject enemyBoardRight1;
    public GameObject enemyBoardRight1Card;
    [Space]
    public GameObject enemyBoardRight2;
    public GameObject enemyBoardRight2Card;

    [Space]
    public Animator anim;

    [Space]
    public Animator enemyAnim;

    [Space]
    public Animator cameraAnim;


    [Space]
    public AudioSource Ram;

    [Space]
    public AudioClip StartGame;
    public AudioClip RamSound;


    [Space]
    [Header("Enemy AI Constroller")]
    public AI_enemy enemyController;

    /// <summary>
    /// Turned on by FightCards; nothing in this class turns it off again.
    /// </summary>
    [Space]
    [Header("Block Screen")]
    public GameObject BlockPanel;




    private void Start()
    {

        // Requires an active object tagged GameController, since FindWithTag returns null when
        // there is none.
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();
    }

    /// <summary>
    /// Gives the board animations started in FightCards one second to play before any damage is
    /// dealt.
    /// </summary>
    IEnumerator WaitOneSecond()
    {
        yield return new WaitForSeconds(1.0f);
        StartFight();

        
    }

    /// <summary>
    /// Expects this object's child 0 to be the player board, with lane zones as children 0 to 4 in
    /// the order center, left 1, left 2, right 1, right 2, each holding its card as child 0. The
    /// board's Animator is taken from the same object.
    /// </summary>
    void GetPlayerBoardDetail()
    {
        playerBoard = this.transform.GetChild(0).gameObject;

        playerBoardCenter = playerBoard.transform.GetChild(0).gameObject;
        playerBoardCenterCard = playerBoardCenter.transform.GetChild(0).gameObject;

        playerBoardLeft1 = playerBoard.transform.GetChild(1).gameObject;
        playerBoardLeft1Card = playerBoardLeft1.transform.GetChild(0).gameObject;

        playerBoardLeft2 = playerBoard.transform.GetChild(2).gameObject;
        playerBoardLeft2Card = playerBoardLeft2.transform.GetChild(0).gameObject;

        playerBoardRight1 = playerBoard.transform.GetChild(3).gameObject;
        playerBoardRight1Card = playerBoardRight1.transform.GetChild(0).gameObject;

        playerBoardRight2 = playerBoard.transform.GetChild(4).gameObject;
        playerBoardRight2Card = playerBoardRight2.transform.GetChild(0).gameObject;

        anim = playerBoard.GetComponent<Animator>();
    }

    /// <summary>
    /// Reads the same layout from child 1. The lanes line up by index with the player board, so
    /// each player card faces the enemy card at the same index.
    /// </summary>
    void GetEnemyBoardDetail()
    {
        enemyBoard = this.transform.GetChild(1).gameObject;

        enemyBoardCenter = enemyBoard.transform.GetChild(0).gameObject;
        enemyBoardCenterCard = enemyBoardCenter.transform.GetChild(0).gameObject;

        enemyBoardLeft1 = enemyBoard.transform.GetChild(1).gameObject;
        enemyBoardLeft1Card = enemyBoardLeft1.transform.GetChild(0).gameObject;

        enemyBoardLeft2 = enemyBoard.transform.GetChild(2).gameObject;
        enemyBoardLeft2Card = enemyBoardLeft2.transform.GetChild(0).gameObject;

        enemyBoardRight1 = enemyBoard.transform.GetChild(3).gameObject;
        enemyBoardRight1Card = enemyBoardRight1.transform.GetChild(0).gameObject;

        enemyBoardRight2 = enemyBoard.transform.GetChild(4).gameObject;
        enemyBoardRight2Card = enemyBoardRight2.transform.GetChild(0).gameObject;

        enemyAnim = enemyBoard.GetComponent<Animator>();
    }

    /// <summary>
    /// firstCard must be the player's card and secondCard the enemy's, because an empty first lane
    /// lets the second card hit the player tower, and the reverse. Any tag other than EmptyCard,
    /// WallCard included, counts as a card.
    /// </summary>
    void TwoCardsFight(GameObject firstCard, GameObject secondCard)
    {
        if (firstCard.tag != "EmptyCard" && secondCard.tag != "EmptyCard")
        {
            CardInfo firstCardInfo = firstCard.GetComponent<CardInfo>();
            CardInfo secondCardInfo = secondCard.GetComponent<CardInfo>();

            // Both cards strike together and only damage is read, so the order does not matter: hp
            // 5 and damage 2 against hp 4 and damage 3 leaves both at hp 2. Hp is not clamped and
            // can drop below zero.
            firstCardInfo.hp = firstCardInfo.hp - secondCardInfo.damage;
            secondCardInfo.hp = secondCardInfo.hp - firstCardInfo.damage;

        }

        // An enemy card facing an empty player lane deals its damage straight to the player tower.
        // When both lanes are empty, none of the three cases applies.
        if (firstCard.tag == "EmptyCard" && secondCard.tag != "EmptyCard")
        {

            CardInfo secondCardInfo = secondCard.GetComponent<CardInfo>();

            PlayerTowerHp.hp = PlayerTowerHp.hp - secondCardInfo.damage;

           

        }

        // Mirror case: a player card with no opponent damages the enemy tower.
        if (firstCard.tag != "EmptyCard" && secondCard.tag == "EmptyCard")
        {
            CardInfo firstCardInfo = firstCard.GetComponent<CardInfo>();

            EnemyTowerHp.hp = EnemyTowerHp.hp - firstCardInfo.damage;

        }

    }

    /// <summary>
    /// Clearing the references after each round makes the next FightCards re-read the boards, since
    /// the card under each zone may have changed by then.
    /// </summary>
    void removePlayerBoardDetails()
    {
        playerBoard = null;

        playerBoardCenter = null;
        playerBoardCenterCard = null;
       
        playerBoardLeft1 = null;
        playerBoardLeft1Card = null;
       
        playerBoardLeft2 = null;
        playerBoardLeft2Card = null;
      
        playerBoardRight1 = null;
        playerBoardRight1Card = null;
      
        playerBoardRight2 = null;
        playerBoardRight2Card = null;
      
    }

    void removeEnemyBoardDetails()
    {
        enemyBoard = null;

        enemyBoardCenter = null;
        enemyBoardCenterCard = null;

        enemyBoardLeft1 = null;
        enemyBoardLeft1Card = null;

        enemyBoardLeft2 = null;
        enemyBoardLeft2Card = null;

        enemyBoardRight1 = null;
        enemyBoardRight1Card = null;

        enemyBoardRight2 = null;
        enemyBoardRight2Card = null;

    }

    /// <summary>
    /// Starts a round. The two Get calls must come before the Play calls, because they are what set
    /// anim and enemyAnim.
    /// </summary>
    public void FightCards()
    {
        BlockPanel.SetActive(true);

        GetPlayerBoardDetail();
        GetEnemyBoardDetail();

        anim.Play("PlayerBoardAnim");
        enemyAnim.Play("EnemyBoardAnim");

        // StartFight runs later from the coroutine, so this method returns at once.
        StartCoroutine(WaitOneSecond());

    }

    /// <summary>
    /// Expects FightCards to have filled the card fields first; the coroutine started there is what
    /// calls this.
    /// </summary>
    public void StartFight()
    {
        cameraAnim.Play("CameraShake");
        Ram.clip = RamSound;
        Ram.Play();

        // Tower hp is snapshotted before any lane fights.
        lastPlayerTowerHp = PlayerTowerHp.hp;
        lastEnemyTowerHp = EnemyTowerHp.hp;

        // Lanes resolve in the order center, left 1, left 2, right 1, right 2. The order changes
        // only the sequence of tower hp changes, not the totals.
        TwoCardsFight(playerBoardCenterCard, enemyBoardCenterCard);

        TwoCardsFight(playerBoardLeft1Card, enemyBoardLeft1Card);
        TwoCardsFight(playerBoardLeft2Card, enemyBoardLeft2Card);

        TwoCardsFight(playerBoardRight1Card, enemyBoardRight1Card);
        TwoCardsFight(playerBoardRight2Card, enemyBoardRight2Card);




        // Snapshots become deltas here: a player tower going from 20 to 17 gives -3, shown as
        // "-3", and an untouched tower shows 0.
        lastPlayerTowerHp = PlayerTowerHp.hp - lastPlayerTowerHp;
        lastEnemyTowerHp = EnemyTowerHp.hp - lastEnemyTowerHp;

        PlayerBeatTowerText.GetComponent<TextMeshProUGUI>().text = lastPlayerTowerHp.ToString();
        PlayerBeatTowerText.GetComponent<Animator>().Play("BeatTowerAnim");

        EnemyBeatTowerText.GetComponent<TextMeshProUGUI>().text = lastEnemyTowerHp.ToString();
        EnemyBeatTowerText.GetComponent<Animator>().Play("EnemyBeatTowerAnim");

        
        // The enemy AI gets 2 actions and is started in this same call, before the player's turn
        // begins.
        enemyController.actions = 2;
        enemyController.CoroutineEnemyAITurn();
        


        // The references are cleared only after every lane has fought.
        removePlayerBoardDetails();
        removeEnemyBoardDetails();



        // The player also gets 2 actions, and then StartTurn hands control back.
        gameController.actions = 2;
        
        gameController.StartTurn();
    }

}
