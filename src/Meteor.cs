/*
 * Drops and spins its object each frame; on its first trigger contact it damages the player if
 * that contact is tagged Player, and removes itself on player or ground contact.
 */
using UnityEngine;

public class Meteor : MonoBehaviour
{
    [SerializeField] private float damage = 20f;
    [SerializeField] private float fallSpeed = 3f;
    private PlayerStats playerHP;
    private bool once;

    void Start()
    {
        playerHP = GameObject.Find("Player").GetComponent<PlayerStats>();
    }
    void Update()
    {
        transform.position += Vector3.down * fallSpeed * Time.deltaTime;
        transform.Rotate(Vector3.right * 100f * Time.deltaTime);
    }
    void OnTriggerEnter(Collider other)
    {
        // Only the first contact counts, so an untagged first contact leaves the meteor falling
        // for good.
        if (once) 
            return;
        once = true;
        if (other.CompareTag("Player"))
        {
            playerHP.MinusHP(damage);
            Explode();
        }
        else if (other.CompareTag("Ground"))
        {
            Explode();
        }
    }
    void Explode()
    {
        Destroy(gameObject);
    }
}
