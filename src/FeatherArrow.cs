/*
 * Moves an arrow straight forward each frame, damages each enemy collider its path crosses once,
 * and removes the arrow when it strikes an obstacle or passes its range. Each frame's step is
 * first cast against obstacles, then against enemies only up to the obstacle point.
 */
using System.Collections.Generic;
using UnityEngine;

public class FeatherArrow : MonoBehaviour
{
    [SerializeField] public float speed = 60f;  
    [SerializeField] private float damage = 100f;
    [SerializeField] private float maxRange = 200f; 
    [SerializeField] private LayerMask enemyLayer;
    [SerializeField] private LayerMask obstacleLayer;   
    private Vector3 startPosition;
    /// <summary>
    /// Instance IDs of colliders already damaged, so a collider crossed over several frames is
    /// damaged only once.
    /// </summary>
    private HashSet<int> hitEnemyIDs = new HashSet<int>();
        
    void Start()
    {
        startPosition = transform.position;
    }
    void Update()
    {
        // At 60 units per second and 60 frames per second, each step covers one unit.
        float moveDistance = speed * Time.deltaTime;
        Vector3 newPosition = transform.position + transform.forward * moveDistance;
        // Enemies are checked up to the wall, if this step reaches one, so none behind it is hit.
        bool hitWall = Physics.Linecast(transform.position, newPosition, out RaycastHit wallHit, obstacleLayer);
        CheckPenetration(transform.position, hitWall ? wallHit.point : newPosition);
        if (hitWall)
        {
            Destroy(gameObject);
            return;
        }
        transform.position = newPosition;
        // Range is the straight distance from the start point, 200 by default, so at 60 units per
        // second the arrow lasts a little over three seconds.
        if (Vector3.Distance(startPosition, transform.position) > maxRange)
        {
            Destroy(gameObject);
        }
    }
    void CheckPenetration(Vector3 start, Vector3 end)
    {
        Vector3 direction = (end - start).normalized;
        float distance = Vector3.Distance(start, end);
        RaycastHit[] hits = Physics.RaycastAll(start, direction, distance, enemyLayer);
        foreach (RaycastHit hit in hits)
        {
            int id = hit.collider.GetInstanceID();
            if (!hitEnemyIDs.Contains(id))
            {
                hitEnemyIDs.Add(id);
                hit.collider.GetComponent<Health>().TakeDamage(damage);
            }
        }
    }
}
