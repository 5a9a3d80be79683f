/*
 * Tallies kills reported through EnemyKilled beside a stored army value.
 */
using UnityEngine;

public class Selector : MonoBehaviour
{
    public eArmy myArmy;
    public int enemiesKilled;

    public void EnemyKilled() => enemiesKilled++;
}
