/*
 * Launch spawns one shield prefab at this object's position and rotation.
 */
using UnityEngine;

public class UseEar : MonoBehaviour
{
    [SerializeField] private GameObject shieldPrefab;

    public void Launch()
    {
        Instantiate(shieldPrefab, transform.position, transform.rotation);
    }
}
