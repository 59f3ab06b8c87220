/*
 * Switches the first-person hand images between an idle pose and an active pose with animated
 * blobs. Start shows the first idle left hand and hides every active image and blob. SetActiveMode
 * hides the idle images and the current item, then shows each blob and plays its animation.
 * SetIdleMode brings back the idle pose and the item and hides the blobs.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandsManager : MonoBehaviour
{
    [SerializeField] private Image IdleLeftHandFirst; 
    [SerializeField] private Image IdleLeftHandNext;
    [SerializeField] private Image IdleRightHand;
    [SerializeField] private Image ActiveLeftHand;
    [SerializeField] private Image ActiveRightHandBottom;
    [SerializeField] private Image ActiveRightHandTop;
    [SerializeField] private GameObject curItem;

    [SerializeField] private UISpriteAnimation[] blobs;
    void Start()
    {
        IdleLeftHandFirst.enabled = true;
        IdleLeftHandNext.enabled = false;
        IdleRightHand.enabled = true;
        ActiveLeftHand.enabled = false;
        ActiveRightHandBottom.enabled = false;
        ActiveRightHandTop.enabled = false;
        foreach(UISpriteAnimation blob in blobs)
        {
            blob.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        
    }

    public void SetActiveMode()
    {
        IdleLeftHandFirst.enabled = false;
        IdleLeftHandNext.enabled = false;
        IdleRightHand.enabled = false;
        ActiveLeftHand.enabled = true;
        ActiveRightHandBottom.enabled = true;
        ActiveRightHandTop.enabled = true;
        curItem.SetActive(false);

        foreach (var blob in blobs)
        {
            blob.gameObject.SetActive(true);
            blob.Func_PlayUIAnim(); // Включаем анимацию
        }
    }

    public void SetIdleMode()
    {
        IdleLeftHandFirst.enabled = false;
        // The idle pose uses the Next left hand here, so after the first active phase
        // IdleLeftHandFirst is never shown again.
        IdleLeftHandNext.enabled = true;
        IdleRightHand.enabled = true;
        ActiveLeftHand.enabled = false;
        ActiveRightHandBottom.enabled = false;
        ActiveRightHandTop.enabled = false;
        curItem.SetActive(true);

        foreach (var blob in blobs)
        {
            blob.gameObject.SetActive(false);
        }
    }
}
