/*
 * Marks an enemy spell slot free; AI_enemy fills only slots flagged true.
 */
using UnityEngine;

public class EnemyZoneBaf : MonoBehaviour
{
    public bool IsEmpty = true;
}
