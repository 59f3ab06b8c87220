using UnityEngine;

/// <summary>
/// Enemy health. maxHealth is copied into curHealth at Start.
/// </summary>
public class Health : MonoBehaviour
{
    [SerializeField] private float maxHealth;
    [SerializeField] private GameObject healPrefab;

    private float curHealth;

    void Start()
    {
        curHealth = maxHealth;
    }

    void Update()
    {
        
    }
    public void TakeDamage(float damage)
    {
        // A dead enemy waiting to be destroyed takes no more hits, so Dead runs once.
        if (curHealth <= 0) return;
        curHealth -= damage;
        Debug.Log("dmg taken");
        if (curHealth <= 0) Dead();
    }
    public void Dead()
    {
        // About a 30% chance to drop a heal pickup before the enemy is removed.
        if (Random.value < 0.3) Instantiate(healPrefab, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
