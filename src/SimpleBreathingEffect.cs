/*
 * While the player's blood fraction is at or below lowHPThreshold, this object bobs up and down
 * and sways sideways around its starting local position, more strongly the lower the blood. Above
 * the threshold it eases back to that position. Blood is read from the PlayerStats on the object
 * named Player.
 */
using UnityEngine;

public class SimpleBreathingEffect : MonoBehaviour
{
    [Header("Breathing Settings")]
    public float breatheAmount = 0.1f; // Насколько сильно дыхание
    public float breatheSpeed = 3f;    // Скорость дыхания
    public float lowHPThreshold = 0.3f; // Порог low hp
    
    [Header("Sway Settings")]
    public float swayAmount = 0.05f;   // Насколько сильно качает
    public float swaySpeed = 2f;       // Скорость покачивания
    
    private Vector3 originalPosition;
    private float breatheTimer;
    private float swayTimer;
    private PlayerStats playerHP;

    void Start()
    {
        // Offsets are always added to this captured position, never to the current one, so they do
        // not build up over frames.
        originalPosition = transform.localPosition;
        playerHP = GameObject.Find("Player").GetComponent<PlayerStats>();
    }

    void Update()
    {
        float hpPercent = GetHPPercent();
        
        if (hpPercent <= lowHPThreshold)
        {
            // At 10% blood and a threshold of 0.3, intensity is 1 - 0.1/0.3 ≈ 0.67, so the bob
            // peaks at about 0.067 units.
            float breatheIntensity = 1f - (hpPercent / lowHPThreshold);
            
            // The timers advance only below the threshold, so when blood drops again the motion
            // picks up at the phase where it stopped.
            breatheTimer += Time.deltaTime * breatheSpeed;
            float breatheOffset = Mathf.Sin(breatheTimer) * breatheAmount * breatheIntensity;
            
            swayTimer += Time.deltaTime * swaySpeed;
            // The sway runs at 0.7 times its timer rate. With the defaults its phase advances 1.4
            // rad per second, against 3 for the breathing.
            float swayOffset = Mathf.Sin(swayTimer * 0.7f) * swayAmount * breatheIntensity;
            
            Vector3 newPos = originalPosition;
            newPos.y += breatheOffset;
            newPos.x += swayOffset;
            
            transform.localPosition = newPos;
        }
        else
        {
            // Each frame covers deltaTime × 5 of the remaining distance. At 0.02 s per frame that
            // is 10 percent.
            transform.localPosition = Vector3.Lerp(
                transform.localPosition,
                originalPosition,
                Time.deltaTime * 5f
            );
        }
    }

    private float GetHPPercent()
    {
        return playerHP.bloodLvl / playerHP.maxBloodLvl;
    }
}
