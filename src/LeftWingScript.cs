/*
 * Each FeatherN method handles the pick of left-wing feather N. It shows that feather's taken
 * image, hides its full image and calls PlayerStats.MinusLeftFeather.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LeftWingScript : MonoBehaviour
{
    [SerializeField] private PlayerStats playerStats;
    [SerializeField] private GameObject feather1;
    [SerializeField] private GameObject feather2;
    [SerializeField] private GameObject feather3;
    [SerializeField] private GameObject feather4;
    [SerializeField] private GameObject feather5;
    [SerializeField] private GameObject feather1Full;
    [SerializeField] private GameObject feather2Full;
    [SerializeField] private GameObject feather3Full;
    [SerializeField] private GameObject feather4Full;
    [SerializeField] private GameObject feather5Full;
    public void Feather1()
    {
        feather1.SetActive(true);
        feather1Full.SetActive(false);
        // All five feathers have the same effect on PlayerStats. MinusLeftFeather makes Feather
        // the current ability and plays the help sound, so which feather was picked changes only
        // the images.
        playerStats.MinusLeftFeather();
    }

    public void Feather2()
    {
        feather2.SetActive(true);
        feather2Full.SetActive(false);
        playerStats.MinusLeftFeather();
    }

    public void Feather3()
    {
        feather3.SetActive(true);
        feather3Full.SetActive(false);
        playerStats.MinusLeftFeather();
    }

    public void Feather4()
    {
        feather4.SetActive(true);
        feather4Full.SetActive(false);
        playerStats.MinusLeftFeather();
    }

    public void Feather5()
    {
        feather5.SetActive(true);
        feather5Full.SetActive(false);
        playerStats.MinusLeftFeather();
    }
}
