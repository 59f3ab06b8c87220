using UnityEngine;

public class VictoryCheck : MonoBehaviour
{
    [SerializeField] private Pause pause;
    [SerializeField] private GameObject scr;

    void Start()
    {
        
    }

    /// <summary>
    /// Any collider leaving this trigger pauses the game, for good, and shows the victory screen.
    /// </summary>
    void OnTriggerExit ()
    {
        pause.StartPause();
        pause.enabled = false;
        scr.SetActive(true);
    }
}
