/*
 * Handles five feather choices for the right wing. Each public method shows its feather object,
 * hides that feather's full object, and takes one right feather from the player stats.
 */
using UnityEngine;

public class RightWingSelect : MonoBehaviour
{
    [SerializeField] private PlayerStats playerStats;

    /// <summary>
    /// Objects shown when the matching feather is chosen.
    /// </summary>
    [SerializeField] private GameObject feather1;
    [SerializeField] private GameObject feather2;
    [SerializeField] private GameObject feather3;
    [SerializeField] private GameObject feather4;
    [SerializeField] private GameObject feather5;

    /// <summary>
    /// Objects hidden when the matching feather is chosen.
    /// </summary>
    [SerializeField] private GameObject feather1Full;
    [SerializeField] private GameObject feather2Full;
    [SerializeField] private GameObject feather3Full;
    [SerializeField] private GameObject feather4Full;
    [SerializeField] private GameObject feather5Full;

    /// <summary>
    /// Unlike the hand selector, this hides no button, so calling a method again takes another
    /// feather.
    /// </summary>
    public void Feather1()
    {
        feather1.SetActive(true);
        feather1Full.SetActive(false);
        playerStats.MinusRightFeather();
    }
    public void Feather2()
    {
        feather2.SetActive(true);
        feather2Full.SetActive(false);
        playerStats.MinusRightFeather();
    }
    public void Feather3()
    {
        feather3.SetActive(true);
        feather3Full.SetActive(false);
        playerStats.MinusRightFeather();
    }
    public void Feather4()
    {
        feather4.SetActive(true);
        feather4Full.SetActive(false);
        playerStats.MinusRightFeather();
    }
    public void Feather5()
    {
        feather5.SetActive(true);
        feather5Full.SetActive(false);
        playerStats.MinusRightFeather();
    }
}
