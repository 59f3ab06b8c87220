/*
 * Grows its object uniformly at a fixed rate until it reaches the maximum size, then schedules its
 * own destruction.
 */
using UnityEngine;

public class EarShield : MonoBehaviour
{
    private float maxRadius = 10f; 
    private float growingRate = 13f; 
    private float timeAlive = 10f;
    private float currentSize;

    void Start()
    {
    }
    void Update()
    {
        if (currentSize < maxRadius)
        {
            // At 13 units per second, the size reaches 10 in about 0.77 seconds.
            currentSize += growingRate * Time.deltaTime;
            transform.localScale = Vector3.one * currentSize;

        }
        else
        {
            Destroy(gameObject, timeAlive);
        }
    }

}
