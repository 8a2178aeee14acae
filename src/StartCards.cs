/*
 * Deals the opening hand: four cards from the player's class set, chosen by weighted roll, and two
 * spells. All six are spawned as children of this object at their prefab positions. The class is
 * read from the GameController found by tag.
 */
using UnityEngine;

public class StartCards : MonoBehaviour
{
    public GameObject gameControllerObj; // Getting game controller object
    public GameController gameController; // And script component
    public GameObject[] Alliance = new GameObject[4];
    public GameObject[] Undead = new GameObject[4];
    public GameObject[] Magic = new GameObject[4];
    public GameObject[] Spells = new GameObject[2];
    // Start is called before the first frame update
    void Start()
    {
        gameControllerObj = GameObject.FindWithTag("GameController");
        gameController = gameControllerObj.GetComponent<GameController>();
        for (int i = 0; i < 4; i++)
        {
            // Integer Range excludes the maximum, so rolls run from 0 to 100, giving 101 values. A
            // roll of 50 or 99 gives index 3 (2 in 101). Otherwise 0 to 85 gives 0 (85 values), 86
            // to 95 gives 1 (10), and 96 to 100 gives 2 (4).
            int rnd = Random.Range(0, 101);
            if (rnd == 50 || rnd == 99)
            {
                rnd = 3;
            }
            else
            {
                if (rnd <= 85)
                {
                    rnd = 0;
                }
                if (rnd > 85 && rnd <= 95)
                {
                    rnd = 1;
                }
                if (rnd > 95)
                {
                    rnd = 2;
                }
            }
            // A className other than these three spawns no class card, but the spells below are
            // still dealt.
            if (gameController.className == "Magic")
            {
                Instantiate(Magic[rnd], Magic[rnd].transform.position, Magic[rnd].transform.rotation, transform);
            }
            if (gameController.className == "Alliance")
            {
                Instantiate(Alliance[rnd], Alliance[rnd].transform.position, Alliance[rnd].transform.rotation, transform);
            }
            if (gameController.className == "Undead")
            {
                Instantiate(Undead[rnd], Undead[rnd].transform.position, Undead[rnd].transform.rotation, transform);
            }
        }
        for (int i = 0; i < 2; i++)
        {
            int rnd = Random.Range(0, 101);
            // 0 to 49 picks the first spell and 50 to 100 the second, so the odds are 50 against
            // 51 out of 101.
            if (rnd < 50)
            {
                rnd = 0;
            }
            else
            {
                rnd = 1;
            }
            Instantiate(Spells[rnd], Spells[rnd].transform.position, Spells[rnd].transform.rotation, transform);
        }
    }
}
