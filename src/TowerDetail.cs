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
        TextHpTower.text = hp.ToString();
        // The text is set before the clamp, so a negative hp shows for one frame.
        if (hp < 0)
            hp = 0;
    }
}
