/*
 * Switches from this selection menu to one of five body-part screens. Each public method activates
 * the chosen screen, records it as the pause manager's current screen, and then deactivates this
 * menu object.
 */
using UnityEngine;

public class SelectingScreensManager : MonoBehaviour
{
    /// <summary>
    /// Its curScreen field is overwritten with whichever screen was last opened here.
    /// </summary>
    [SerializeField] private Pause pauseManager;

    [SerializeField] private GameObject headScreen;
    [SerializeField] private GameObject leftWingScreen;
    [SerializeField] private GameObject rightWingScreen;
    [SerializeField] private GameObject rightHandScreen;
    [SerializeField] private GameObject leftHandScreen;

    void Start()
    {
    }

    void Update()
    {
    }
    
    public void LeftWing()
    {
        leftWingScreen.SetActive(true);
        pauseManager.curScreen = leftWingScreen;
        // The menu hides itself only after the new screen is active and recorded, so one screen
        // always stays visible.
        gameObject.SetActive(false);
    }
    public void RightWing()
    {
        rightWingScreen.SetActive(true);
        pauseManager.curScreen = rightWingScreen;
        gameObject.SetActive(false);
    }
    public void RightHand()
    {
        rightHandScreen.SetActive(true);
        pauseManager.curScreen = rightHandScreen;
        gameObject.SetActive(false);
    }
    public void LeftHand()
    {
        leftHandScreen.SetActive(true);
        pauseManager.curScreen = leftHandScreen;
        gameObject.SetActive(false);
    }
    public void Head()
    {
        headScreen.SetActive(true);
        pauseManager.curScreen = headScreen;
        gameObject.SetActive(false);
    }
}
