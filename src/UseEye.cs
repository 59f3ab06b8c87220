/*
 * Launch spawns one explosion prefab at this object's current position and rotation.
 */
using UnityEngine;

public class UseEye : MonoBehaviour
{
    [SerializeField] private GameObject explosionPrefab;

    void Start()
    {   
    }
    void Update()
    {
    }

    public void Launch()
    {
        Instantiate(explosionPrefab, transform.position, transform.rotation);
    }
}
