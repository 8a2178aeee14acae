/*
 * Serves as the player's hand: it takes back dropped UI cards and creates replacement cards after
 * one is played. Character cards come from the deck named by GameController.className, drawn with
 * the same weights the enemy uses; spells come from a two-entry list.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropZone : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject[] Alliance = new GameObject[3];
    public GameObject[] Undead = new GameObject[3];
    public GameObject[] Magic = new GameObject[3];

    public GameObject[] Spells = new GameObject[2];

    public GameObject gameControllerObj;
    public GameController gameController;

    public void Start()
    {
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();
    }


    public void OnPointerEnter(PointerEventData eventData) { }

    public void OnPointerExit(PointerEventData eventData) { }

    /// <summary>
    /// Only redirects where DragAndDrop.OnEndDrag puts the card back; the card itself is moved
    /// there.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        DragAndDrop d = eventData.pointerDrag.GetComponent<DragAndDrop>();
        if (d != null)
        {
            d.parentToReturnTo = this.transform;
        }
    }


    public void AddRandomCard()
    {
        // 50 or 99 give 3; otherwise 0–85 give 0, 86–95 give 1, the rest give 2. A roll of 90
        // becomes 1, so the deck's second entry is used.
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


        // If className matches none of the three, no card is created.
        if (gameController.className == "Magic")
        {
            Instantiate(Magic[randomNumber], Magic[randomNumber].transform.position, Magic[randomNumber].transform.rotation, transform);
        }

        if (gameController.className == "Alliance")
        {
            Instantiate(Alliance[randomNumber], Alliance[randomNumber].transform.position, Alliance[randomNumber].transform.rotation, transform);
        }

        if (gameController.className == "Undead")
        {
            Instantiate(Undead[randomNumber], Undead[randomNumber].transform.position, Undead[randomNumber].transform.rotation, transform);
        }
    }

    public void AddRandomSpell()
    {
        // 0–49 give 0 and 50–100 give 1, so the second spell comes up in 51 of 101 cases.
        int randomNumber = Random.Range(0, 101);

        if (randomNumber < 50)
        {
            randomNumber = 0;
        }
        else
        {
            randomNumber = 1;
        }

        Instantiate(Spells[randomNumber], Spells[randomNumber].transform.position, Spells[randomNumber].transform.rotation, transform);
    }
}
