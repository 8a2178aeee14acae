using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GameController : MonoBehaviour
{
    [Space] 
    [Header("Actions")]
    public int actions = 2;
    
    [Space]
    [Header("Card Drop Function")]
    public GameObject DropCard; // Card Placed in drop zone
    public bool CardOnDrag; // If is true - card is on drag
    public string CardOnDragName; // Name of card that is on drag
    public bool CardDropped;

    [Space]
    [Header("Player Class")]
    public string className;
    public TextMeshProUGUI actionsText;

    [Space]
    [Header("Win/Lose Text")]
    public TowerDetail PlayerHpTower;
    public TowerDetail EnemyHpTower;

    [Space]
    [Header("Turns Text")]
    public Animator YourTurn;
    public Animator EnemyTurn;
    public GameObject BlockPanel;
    public bool GameIsEnd;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        actionsText.text = actions.ToString();

        // If player health is zero
        if (PlayerHpTower.hp <= 0)
        {
            PlayerHpTower.WinText.text = "YOU LOSE! MAYBE NEXT TIME"; // Change text
            PlayerHpTower.WinText.color = new Color (1f, 0.36f, 0.345f, 1f); // and text color
            PlayerHpTower.WinText.gameObject.SetActive(true); // and turn it on
            GameIsEnd = true; // game is end
        }

        // If enemy health is zero - the same as previous one
        if (EnemyHpTower.hp <= 0)
        {
            EnemyHpTower.WinText.text = "YOU WIN!";
            EnemyHpTower.WinText.color = new Color(0.137f, 0.66f, 0.106f, 1f);
            EnemyHpTower.WinText.gameObject.SetActive(true);
            GameIsEnd = true;
        }
    }

    // Coroutine for art animation for next turn
    public IEnumerator Turn()
    {
        // If either tower is down, the coroutine ends at once and the block panel is left
        // untouched.
        if (PlayerHpTower.hp > 0 && EnemyHpTower.hp > 0) // Not played if game is end
        {
            // Input stays blocked for the full 5 seconds of both banners.
            BlockPanel.SetActive(true); // Active object that block player from making action
            EnemyTurn.gameObject.SetActive(true); // Setting enemy turn object on
            YourTurn.gameObject.SetActive(true); // And player
            EnemyTurn.Play("EnemyTurnAnim"); // After that show animation for enemy turn
            // WaitForSeconds uses scaled time, so changing Time.timeScale stretches or shortens
            // these waits.
            yield return new WaitForSeconds(2f); // After animation waiting for turn off it
            EnemyTurn.gameObject.SetActive(false); // And turn it off
            YourTurn.Play("YourTurnAnim"); // After that when animation for your turn appear
            yield return new WaitForSeconds(3f); // And when it's end
            YourTurn.gameObject.SetActive(false); // Disable it
            BlockPanel.SetActive(false); // And disable block panel
        }
    }

    /// <summary>
    /// Each call starts a separate coroutine. Two quick calls overlap their banners and panel
    /// toggles.
    /// </summary>
    public void StartTurn() // Function for calling turn function
    {
        StartCoroutine(Turn());
    }
}
