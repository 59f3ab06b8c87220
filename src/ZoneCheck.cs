/*
 * Hides an enemy group at start and shows it when OnTriggerExit fires on this object.
 */
using UnityEngine;

public class ZoneCheck : MonoBehaviour
{
    [SerializeField] private GameObject enemyGroup;

    void Start()
    {
        enemyGroup.SetActive(false);
    }

    void OnTriggerExit()
    {
        enemyGroup.SetActive(true);
    }
}
