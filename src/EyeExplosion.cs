/*
 * Expands a sphere from zero size and damages every enemy-layer collider within its current radius
 * on each physics step, with one last check before it is removed.
 */
using UnityEngine;

public class EyeExplosion : MonoBehaviour
{
    private float maxRadius = 20f; 
    private float growingRate = 15f;
    private float damage = 250f;
    private float currentSize;
    private LayerMask enemyLayer;

    void Start()
    {
        transform.localScale = Vector3.zero;
        enemyLayer = LayerMask.GetMask("enemy");
    }
    void Update()
    {
        if (currentSize < maxRadius)
        {
            currentSize += growingRate * Time.deltaTime;
            transform.localScale = Vector3.one * currentSize;
        }
        else
        {
            CheckHit();
            Destroy(gameObject);
        }
    }
    void FixedUpdate()
    {
        CheckHit();
    }
    void CheckHit()
    {
        Collider[] hit = Physics.OverlapSphere(transform.position, currentSize, enemyLayer);
        foreach (Collider col in hit)
        {
            // No record of hit enemies is kept, so an enemy inside takes damage again on every
            // physics step.
            col.GetComponent<Health>().TakeDamage(damage);
        }
    }
}
