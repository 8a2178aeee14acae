/*
 * Marks an enemy character slot free; AI_enemy and DestroyedCard toggle it.
 */
using UnityEngine;

public class EnemyZone : MonoBehaviour
{
    public bool IsEmpty = true;
}
