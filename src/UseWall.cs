/*
 * Places a temporary wall in two stages. While isPlacing is set, each frame casts a ray from the
 * screen centre against the floor layer and moves a ghost preview to the hit point. Place then
 * spawns the wall at the ghost if the last cast hit.
 */
using UnityEngine;

public class UseWall : MonoBehaviour
{
    [SerializeField] private GameObject wallPrefab;
    [SerializeField] private GameObject wallGhost;
    public bool isPlacing;
    /// <summary>
    /// Set by the latest floor cast; Place refuses to build while it is false.
    /// </summary>
    private bool inCorrectPosition;
    [SerializeField] private LayerMask floorMask;
    [SerializeField] private float maxDistance = 10f;
    [SerializeField] private float timeAlive = 7f;

    void Update()
    {
        if (isPlacing)
        {
            Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f));
            if (Physics.Raycast(ray, out RaycastHit hit, maxDistance, floorMask))
            {
                wallGhost.SetActive(true);
                inCorrectPosition = true;
                wallGhost.transform.position = hit.point;
                wallGhost.transform.rotation = transform.rotation;
            }
            else
            {
                wallGhost.SetActive(false);
                inCorrectPosition = false;
            }
        }
    }
    /// <summary>
    /// Always ends placement mode and returns whether a wall was spawned; a spawned wall is
    /// destroyed after timeAlive seconds.
    /// </summary>
    public bool Place()
    {
        if (isPlacing && inCorrectPosition)
        {
            Debug.Log("yes");
            GameObject wall = Instantiate(wallPrefab, wallGhost.transform.position, wallGhost.transform.rotation);
            Destroy(wall, timeAlive);
            wallGhost.SetActive(false);
            isPlacing = false;
            return true;
        }
        else
        {
            isPlacing = false;
            return false;
        }
    }
}
