using UnityEngine;

public class VictoryCheck : MonoBehaviour
{
    [SerializeField] private Pause pause;
    [SerializeField] private GameObject scr;

    void Start()
    {
        
    }

    /// <summary>
    /// Any collider leaving this trigger pauses the game and shows the victory screen.
    /// </summary>
    void OnTriggerExit ()
    {
        pause.StartPause();
        scr.SetActive(true);
    }
}
