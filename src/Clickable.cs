/*
 * Sets the attached Image's alpha hit-test threshold once at start, so clicks on nearly
 * transparent pixels are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Clickable : MonoBehaviour
{
    public float alphaThreshold = 0.1f;
    void Start()
    {
        GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }

    void Update()
    {
        
    }
    
}
