/*
 * Fires an arrow from the anchor toward whatever the centre of the screen points at.
 */
using UnityEngine;

public class UseFeather : MonoBehaviour
{
    [SerializeField] private GameObject arrowPrefab;
    [SerializeField] private Transform anchorPoint;
    [SerializeField] private Camera playerCamera;

    public void Launch()
    {
        // Viewport point (0.5, 0.5) is the centre of the camera view.
        Ray ray = playerCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));
        Vector3 targetPoint;
        // With no hit within 1000 units, the arrow aims at the point 1000 units along the ray.
        if (Physics.Raycast(ray, out RaycastHit hit, 1000f))   
            targetPoint = hit.point;
        else            
            targetPoint = ray.GetPoint(1000f);  
        
        Vector3 dir = (targetPoint - anchorPoint.position).normalized;

        Instantiate(arrowPrefab, anchorPoint.position, Quaternion.LookRotation(dir));
    }
}
