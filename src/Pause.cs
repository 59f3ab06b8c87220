/*
 * Toggles a pause with the E key. StartPause opens the inventory screen, stops time, frees the
 * cursor and disables Shooting. UnPause closes whatever screen curScreen holds and reverses the
 * other steps.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    [SerializeField] private GameObject invScreen;
    [SerializeField] private Shooting shooting;
    private bool isPausing;
    public GameObject curScreen;

    void Start()
    {
        // This replaces the serialized Shooting reference with the Shooting component on this same
        // object.
        shooting = GetComponent<Shooting>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (isPausing) UnPause();
            else StartPause();
        }
    }

    public void StartPause()
    {
        invScreen.SetActive(true);
        Time.timeScale = 0f;
        isPausing = true;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        // UnPause hides curScreen rather than invScreen, so whichever screen is assigned to
        // curScreen afterwards is the one that gets closed.
        curScreen = invScreen;
        shooting.enabled = false;
    }

    public void UnPause()
    {
        curScreen.SetActive(false);
        Time.timeScale = 1f;
        isPausing = false;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        shooting.enabled = true;
    }
}
