/*
 * Heals the player by a set amount when any collider enters its trigger, then removes the apple.
 */
using UnityEngine;

public class Apple : MonoBehaviour
{
    [SerializeField] private float healing;
    private PlayerStats playerHP;

    void Start()
    {
        playerHP = GameObject.Find("Player").GetComponent<PlayerStats>();
    }
    private void OnTriggerEnter ()
    {
        playerHP.PlusHP(healing);
        Destroy(gameObject);
    }
}
