using UnityEngine;
using TMPro;

public class TowerDetail : MonoBehaviour
{
    public int hp = 30;
    public TextMeshProUGUI TextHpTower;

    public TextMeshProUGUI WinText;

    // Update is called once per frame
    void Update()
    {
        if (hp < 0)
            hp = 0;
        TextHpTower.text = hp.ToString();
    }
}
