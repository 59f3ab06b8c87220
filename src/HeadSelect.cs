/*
 * Each public method handles the pick of one head part. It shows the part's taken image, hides its
 * full image and reports the loss to PlayerStats.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HeadSelect : MonoBehaviour
{
    [SerializeField] private PlayerStats playerStats;
    [SerializeField] private GameObject rightEye;
    [SerializeField] private GameObject rightEar;
    [SerializeField] private GameObject leftEye;
    [SerializeField] private GameObject leftEar;
    [SerializeField] private GameObject nose;
    [SerializeField] private GameObject rightEyeFull;
    [SerializeField] private GameObject rightEarFull;
    [SerializeField] private GameObject leftEyeFull;
    [SerializeField] private GameObject leftEarFull;
    [SerializeField] private GameObject noseFull;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// The methods keep no state of their own, so a second call repeats the PlayerStats call.
    /// </summary>
    public void RightEye()
    {
        rightEye.SetActive(true);
        rightEyeFull.SetActive(false);
        // MinusRightEye marks the right eye as lost in EyeSystem, makes Eye the current ability
        // and plays the help sound.
        playerStats.MinusRightEye();
    }

    public void LeftEye()
    {
        leftEye.SetActive(true);
        leftEyeFull.SetActive(false);
        playerStats.MinusLeftEye();
    }

    public void RightEar()
    {
        rightEar.SetActive(true);
        rightEarFull.SetActive(false);
        playerStats.MinusRightEar();
    }

    public void LeftEar()
    {
        leftEar.SetActive(true);
        leftEarFull.SetActive(false);
        playerStats.MinusLeftEar();
    }

    public void Nose()
    {
        nose.SetActive(true);
        noseFull.SetActive(false);
        playerStats.MinusNose();
    }
}
