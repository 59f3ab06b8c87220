/*
 * Damages each object inside its trigger with one coroutine per object, which hits every dmgRate
 * seconds until the object leaves or is destroyed. The dictionary maps each object to its running
 * routine so that exiting can stop it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlamethrowerDamage : MonoBehaviour
{
    [SerializeField] private float dmg = 1f;
    /// <summary>
    /// With the defaults, 1 damage every 0.1 seconds comes to about 10 damage per second.
    /// </summary>
    [SerializeField] private float dmgRate = 0.1f;
    private HashSet<GameObject> enemiesInside;
    private Dictionary<GameObject, Coroutine> damageRoutines = new Dictionary<GameObject, Coroutine>();

    void Start()
    {
        enemiesInside = new HashSet<GameObject>();
    }
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        enemiesInside.Add(other.gameObject);
        StartDamagingEnemy(other.gameObject);
    }
    void OnTriggerExit(Collider other)
    {
        enemiesInside.Remove(other.gameObject);
        StopDamagingEnemy(other.gameObject);
    }
    void StartDamagingEnemy(GameObject enemy)
    {
        // Stopping any earlier routine first keeps one routine per object when it enters again.
        StopDamagingEnemy(enemy);
        damageRoutines[enemy] = StartCoroutine(ApplyDamageToEnemy(enemy));
    }
    void StopDamagingEnemy(GameObject enemy)
    {
        if (damageRoutines.TryGetValue(enemy, out Coroutine routine))
        {
            StopCoroutine(routine);
            damageRoutines.Remove(enemy);
        }
    }
    IEnumerator ApplyDamageToEnemy(GameObject enemy)
    {
        // The loop ends once the object is destroyed, since a destroyed Unity object compares
        // equal to null.
        while (enemy != null)
        {
            enemy.GetComponent<Health>().TakeDamage(dmg);
            yield return new WaitForSeconds(dmgRate);
        }
    }
}
