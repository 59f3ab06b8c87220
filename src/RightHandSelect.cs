/*
 * Handles five finger choices for one hand, chosen by the rightHand flag. Each public method hides
 * that finger's full object and its button, shows the finger object, and takes one finger from the
 * matching side of the player stats. The five methods differ only in which three objects they
 * switch.
 */
using UnityEngine;

public class RightHandSelect : MonoBehaviour
{
    [SerializeField] private PlayerStats playerStats;
    /// <summary>
    /// True sends every choice to the right-hand finger count, false sends it to the left.
    /// </summary>
    [SerializeField] private bool rightHand;

    /// <summary>
    /// Objects shown when the matching finger is chosen.
    /// </summary>
    [SerializeField] private GameObject finger1;
    [SerializeField] private GameObject finger2;
    [SerializeField] private GameObject finger3;
    [SerializeField] private GameObject finger4;
    [SerializeField] private GameObject finger5;

    /// <summary>
    /// Buttons hidden once their finger is chosen, so that button can no longer be pressed.
    /// </summary>
    [SerializeField] private GameObject finger1Button;
    [SerializeField] private GameObject finger2Button;
    [SerializeField] private GameObject finger3Button;
    [SerializeField] private GameObject finger4Button;
    [SerializeField] private GameObject finger5Button;

    /// <summary>
    /// Objects hidden when the matching finger is chosen.
    /// </summary>
    [SerializeField] private GameObject finger1Full;
    [SerializeField] private GameObject finger2Full;
    [SerializeField] private GameObject finger3Full;
    [SerializeField] private GameObject finger4Full;
    [SerializeField] private GameObject finger5Full;

    public void Finger1()
    {
        finger1Full.SetActive(false);
        finger1.SetActive(true);
        finger1Button.SetActive(false);
        // Which counter drops depends only on the inspector flag, not on which finger method ran.
        if (rightHand) 
            playerStats.MinusRightFinger();
        else 
            playerStats.MinusLeftFinger();
    }
    public void Finger2()
    {
        finger2Full.SetActive(false);
        finger2.SetActive(true);
        finger2Button.SetActive(false);
        if (rightHand) 
            playerStats.MinusRightFinger();
        else 
            playerStats.MinusLeftFinger();
    }
    public void Finger3()
    {
        finger3Full.SetActive(false);
        finger3.SetActive(true);
        finger3Button.SetActive(false);
        if (rightHand) 
            playerStats.MinusRightFinger();
        else 
            playerStats.MinusLeftFinger();
    }
    public void Finger4()
    {
        finger4Full.SetActive(false);
        finger4.SetActive(true);
        finger4Button.SetActive(false);
        if (rightHand) 
            playerStats.MinusRightFinger();
        else 
            playerStats.MinusLeftFinger();
    }
    public void Finger5()
    {
        finger5Full.SetActive(false);
        finger5.SetActive(true);
        finger5Button.SetActive(false);
        if (rightHand) 
            playerStats.MinusRightFinger();
        else 
            playerStats.MinusLeftFinger();
    }
}
