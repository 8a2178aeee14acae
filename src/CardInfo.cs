/*
 * Holds a card's hit points and damage and copies them every frame into two TextMeshPro labels
 * found by child position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class CardInfo : MonoBehaviour
{
    /// <summary>
    /// Hides the inherited Object.name, so reads through a CardInfo reference get this field, not
    /// the GameObject's name.
    /// </summary>
    public string name;
    public int hp;
    public int damage;

    public TextMeshPro TextHp;
    public TextMeshPro TextDamage;

    // Start is called before the first frame update
    void Start()
    {
        GameObject cardInformation = transform.GetChild(0).gameObject;
        GameObject hpCard = cardInformation.transform.GetChild(0).gameObject;
        GameObject damageCard = cardInformation.transform.GetChild(1).gameObject;

        TextHp = hpCard.GetComponent<TextMeshPro>();
        TextDamage = damageCard.GetComponent<TextMeshPro>();
    }

    // Update is called once per frame
    void Update()
    {
        TextHp.text = hp.ToString();
        TextDamage.text = damage.ToString();
    }
}
