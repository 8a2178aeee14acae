/*
 * Runs the computer opponent. On start it picks one of three classes at random, draws a four-card
 * character hand and a two-card spell hand from that class's decks, and starts one turn as a
 * coroutine. The turn places cards into five enemy character slots and five spell slots, spending
 * the actions budget, and each card's hand slot is redrawn as soon as it is played. Slot occupancy
 * is shared through the IsEmpty flags on EnemyZone and EnemyZoneBaf, which DestroyedCard sets back
 * to true when a card dies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AI_enemy : MonoBehaviour
{
    [Space]
    [Header("Class Name")]
    public string ClassName;

    [Space]
    [Header("Cards Objects")]
    public GameObject[] Alliance = new GameObject[4];
    public GameObject[] Undead = new GameObject[4];
    public GameObject[] Magic = new GameObject[4];
    public GameObject[] Spells = new GameObject[2];

    [Space]
    [Header("Cards of Enemy AI")]
    public GameObject[] CharacterCards = new GameObject[4];
    public GameObject[] SpellCards = new GameObject[2];

    [Space]
    [Header("Game controller")]
    public GameObject gameControllerObj;
    public GameController gameController;

    [Space]
    [Header("Enemy Board Place")]
    public GameObject[] EnemyBoard = new GameObject[5];
    public GameObject[] EnemySpellBoard = new GameObject[5];

    [Space]
    [Header("How many actions")]
    public int actions = 2;

    void Start()
    {
        // Needs an active object tagged GameController; if none exists FindWithTag returns null
        // and GetComponent throws.
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();

        // The class must be chosen before the opening hand, which is drawn from the deck that
        // ClassName names; the first turn then begins at once.
        ChooseRandomClass();
        GiveCardsForStart();
        CoroutineEnemyAITurn();
    }

    /// <summary>
    /// A weighted coin picks one of two plans: a character and a spell placed together in the first
    /// free slot pair, or free character slots filled left to right and then free spell slots with
    /// what remains.
    /// </summary>
    public IEnumerator EnemyAITurn()
    {
        yield return new WaitForSeconds(0.2f);

        // After the game ends the turn does nothing, and StopEnemyTurn is not reached.
        if (gameController.GameIsEnd == false)
        {
            // Returns 1 for rolls 0–50, so the combined placement is chosen in 51 of 101 cases.
            if (RandomNumberFrom_0_To_100_ForTwoValue() == 1)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (EnemyBoard[i].GetComponent<EnemyZone>().IsEmpty == true)
                    {
                        yield return new WaitForSeconds(1);
                        EnemyBoard[i].GetComponent<EnemyZone>().IsEmpty = false;
                        // The paired spell slot is claimed here without checking its own flag, and
                        // any card already in it is replaced below.
                        EnemySpellBoard[i].GetComponent<EnemyZoneBaf>().IsEmpty = false;

                        // Removes what the slot holds, such as the placeholder DestroyedCard
                        // leaves; Destroy is deferred to the end of the frame, so the card created
                        // below is untouched.
                        foreach (Transform child in EnemyBoard[i].transform)
                        {
                            Destroy(child.gameObject);
                        }

                        // Integer Random.Range excludes its maximum, so this picks hand slot 0 to
                        // 3.
                        int randomNumber = Random.Range(0, 4);
                        Instantiate(CharacterCards[randomNumber], EnemyBoard[i].transform.position, CharacterCards[randomNumber].transform.rotation, EnemyBoard[i].transform);

                        // The played hand slot is refilled from the class deck; a roll of 90 in
                        // RandomCharacterCard gives index 1.
                        if (ClassName == "Magic")
                        {
                            CharacterCards[randomNumber] = Magic[RandomCharacterCard()];
                        }

                        if (ClassName == "Alliance")
                        {
                            CharacterCards[randomNumber] = Alliance[RandomCharacterCard()];
                        }

                        if (ClassName == "Undead")
                        {
                            CharacterCards[randomNumber] = Undead[RandomCharacterCard()];
                        }

                        yield return new WaitForSeconds(1);

                        foreach (Transform child in EnemySpellBoard[i].transform)
                        {
                            Destroy(child.gameObject);
                        }

                        int randomSpellNumber = Random.Range(0, 2);
                        Instantiate(SpellCards[randomSpellNumber], EnemySpellBoard[i].transform.position, SpellCards[randomSpellNumber].transform.rotation, EnemySpellBoard[i].transform);
                        SpellCards[randomSpellNumber] = Spells[RandomSpellCard()];

                        // The combined placement uses the whole turn. If no character slot is
                        // free, actions stay unchanged and the block below spends them on spell
                        // slots.
                        actions = 0;
                        break;
                    }
                }

                if (actions > 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (actions <= 0)
                        {
                            break;
                        }
                        if (EnemySpellBoard[i].GetComponent<EnemyZoneBaf>().IsEmpty == true)
                        {
                            yield return new WaitForSeconds(1);

                            EnemySpellBoard[i].GetComponent<EnemyZoneBaf>().IsEmpty = false;

                            foreach (Transform child in EnemySpellBoard[i].transform)
                            {
                                Destroy(child.gameObject);
                            }

                            int randomSpellNumber = Random.Range(0, 2);
                            Instantiate(SpellCards[randomSpellNumber], EnemySpellBoard[i].transform.position, SpellCards[randomSpellNumber].transform.rotation, EnemySpellBoard[i].transform);
                            SpellCards[randomSpellNumber] = Spells[RandomSpellCard()];
                            actions--;
                        }
                    }
                }
            }

            else
            {
                // Example with actions 2 and slots 1 and 3 free: slot 1 and slot 3 each get a card
                // and actions reaches 0, so the spell block is skipped.
                for (int i = 0; i < 5; i++)
                { 
                    if (actions <= 0)
                    {
                        break;
                    }

                    if (EnemyBoard[i].GetComponent<EnemyZone>().IsEmpty == true)
                    {
                        yield return new WaitForSeconds(1);

                        EnemyBoard[i].GetComponent<EnemyZone>().IsEmpty = false;

                        foreach (Transform child in EnemyBoard[i].transform)
                        {
                            Destroy(child.gameObject);
                        }

                        int randomNumber = Random.Range(0, 4);
                        Instantiate(CharacterCards[randomNumber], EnemyBoard[i].transform.position, CharacterCards[randomNumber].transform.rotation, EnemyBoard[i].transform);

                        if (ClassName == "Magic")
                        {
                            CharacterCards[randomNumber] = Magic[RandomCharacterCard()];
                        }

                        if (ClassName == "Alliance")
                        {
                            CharacterCards[randomNumber] = Alliance[RandomCharacterCard()];
                        }

                        if (ClassName == "Undead")
                        {
                            CharacterCards[randomNumber] = Undead[RandomCharacterCard()];
                        }
                        actions--;
                    }
                }

                // Leftover actions go to free spell slots from index 0, whether or not the
                // matching character slot holds a card; with actions 2 and only slot 4 free above,
                // one is left here.
                if (actions > 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (actions <= 0)
                        {
                            break;
                        }
                        if (EnemySpellBoard[i].GetComponent<EnemyZoneBaf>().IsEmpty == true)
                        {
                            yield return new WaitForSeconds(1);

                            EnemySpellBoard[i].GetComponent<EnemyZoneBaf>().IsEmpty = false;

                            foreach (Transform child in EnemySpellBoard[i].transform)
                            {
                                Destroy(child.gameObject);
                            }

                            int randomSpellNumber = Random.Range(0, 2);
                            Instantiate(SpellCards[randomSpellNumber], EnemySpellBoard[i].transform.position, SpellCards[randomSpellNumber].transform.rotation, EnemySpellBoard[i].transform);
                            SpellCards[randomSpellNumber] = Spells[RandomSpellCard()];
                            actions--;
                        }
                    }
                }
            }

            StopEnemyTurn();
        }
    }

    public void StopEnemyTurn()
    {
    }

    /// <summary>
    /// Runs EnemyAITurn as a coroutine so its waits span frames; a second call during a running
    /// turn starts another over the same flags.
    /// </summary>
    public void CoroutineEnemyAITurn()
    {
        StartCoroutine(EnemyAITurn());
    }

    /// <summary>
    /// Roll 1–100: up to 33 gives Alliance, 34–66 Undead, 67–100 Magic, so Magic is chosen in 34 of
    /// 100 cases.
    /// </summary>
    private void ChooseRandomClass()
    {
        int randomNumber = Random.Range(1, 101);

        if (randomNumber <= 33)
        {
            ClassName = "Alliance";
        }

        if (randomNumber > 33 && randomNumber <= 66)
        {
            ClassName = "Undead";
        }

        if (randomNumber > 66)
        {
            ClassName = "Magic";
        }
    }

    private void GiveCardsForStart()
    {
        for (int i = 0; i < 4; i++)
        {
            int randomNumber = Random.Range(0, 101);

            // 50 and 99 map to 3. Otherwise 0–85 gives 0, 86–95 gives 1 and 96–100 gives 2; a
            // value already mapped cannot match a later range, as 0 is not above 85.
            if (randomNumber == 50 || randomNumber == 99)
            {
                randomNumber = 3;
            }
            else
            {
                if (randomNumber <= 85)
                {
                    randomNumber = 0;
                }

                if (randomNumber > 85 && randomNumber <= 95)
                {
                    randomNumber = 1;
                }

                if (randomNumber > 95)
                {
                    randomNumber = 2;
                }
            }

            if (ClassName == "Magic")
            {
                CharacterCards[i] = Magic[randomNumber];
            }

            if (ClassName == "Alliance")
            {
                CharacterCards[i] = Alliance[randomNumber];
            }

            if (ClassName == "Undead")
            {
                CharacterCards[i] = Undead[randomNumber];
            }
        }

        for (int i = 0; i < 2; i++)
        {
            int randomNumber = Random.Range(0, 101);

            if (randomNumber < 50)
            {
                randomNumber = 0;
            }
            else
            {
                randomNumber = 1;
            }

            SpellCards[i] = Spells[randomNumber];
        }
    }

    /// <summary>
    /// Same weights as the opening draw: 85 in 101 for 0, 10 for 1, 4 for 2, 2 for 3; a roll of 97
    /// gives 2.
    /// </summary>
    private int RandomCharacterCard()
    {
        int randomNumber = Random.Range(0, 101);

        if (randomNumber == 50 || randomNumber == 99)
        {
            randomNumber = 3;
        }
        else
        {
            if (randomNumber <= 85)
            {
                randomNumber = 0;
            }

            if (randomNumber > 85 && randomNumber <= 95)
            {
                randomNumber = 1;
            }

            if (randomNumber > 95)
            {
                randomNumber = 2;
            }
        }

        return randomNumber;
    }

    private int RandomSpellCard()
    {
        int randomNumber = Random.Range(0, 101);

        if (randomNumber < 50)
        {
            randomNumber = 0;
        }
        else
        {
            randomNumber = 1;
        }

        return randomNumber;
    }

    private int RandomNumberFrom_0_To_100_ForTwoValue()
    {
        int randomNumber = Random.Range(0, 101);
        if (randomNumber <= 50)
        {
            randomNumber = 1;
        }
        else
        {
            randomNumber = 2;
        }
        return randomNumber;
    }

    /// <summary>
    /// Maps a roll of 1–5 to the five slot names that DropZone3D_ForBaf checks; Random.Range(1, 6)
    /// yields nothing else.
    /// </summary>
    private string RandomBoardPlace()
    {
        int randomNumber = Random.Range(1, 6);

        if (randomNumber == 1)
        {
            return "center";
        }

        if (randomNumber == 2)
        {
            return "left 1";
        }

        if (randomNumber == 3)
        {
            return "left 2";
        }

        if (randomNumber == 4)
        {
            return "right 1";
        }

        if (randomNumber == 5)
        {
            return "right 2";
        }

        return null;
    }

    void Update()
    {

    }
}
