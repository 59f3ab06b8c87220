/*
 * Holds the player's blood level and body-part state and passes losses on to other components.
 * MinusHP and PlusHP keep blood between 0 and maxBloodLvl and update the HPBar, and reaching 0
 * calls Death. Each Minus method for a body part sets the matching UsingAbility ability and plays
 * the help sound. Eye and ear losses also update EyeSystem or SimpleEarDamageSystem. HPBar,
 * UsingAbility, EyeSystem and Pause are all looked up on this same object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerStats : MonoBehaviour
{
    [SerializeField] private AudioSource help;
    [SerializeField] private SimpleEarDamageSystem audioSwitch;
    public float maxBloodLvl = 5f;
    public float bloodLvl = 5f;
    public bool rightEye = true;
    public bool leftEye = true;
    public bool rightEar = true;
    public bool leftEar = true;
    public bool nose = true;
    public int rightWing = 5;
    public int leftWing = 5;
    public int rightHand = 5;
    public int leftHand = 5;
    [SerializeField] private GameObject deathScreen;
    private HPBar hpbar;
    private UsingAbility abilityManager;

    private void Start()
    {
        abilityManager = GetComponent<UsingAbility>();
        // MinusHP and PlusHP update only the HPBar found on this object.
        hpbar = GetComponent<HPBar>();
    }
    public void MinusHP(float dmg)
    {
        bloodLvl -= dmg;
        if (bloodLvl <= 0)
        {
            bloodLvl = 0;
            Death();
        }
        // The bar gets blood as a fraction of the maximum. For example, 2 of 5 blood shows as 0.4.
        hpbar.SetProgress(bloodLvl / maxBloodLvl);
    }

    public void PlusHP(float healing)
    {
        bloodLvl += healing;
        if (bloodLvl > maxBloodLvl) bloodLvl = maxBloodLvl;
        hpbar.SetProgress(bloodLvl / maxBloodLvl);
    }

    public void MinusRightEye()
    {
        // There is one ability slot, so any ability already held is replaced.
        abilityManager.SetAbility(UsingAbility.Ability.Eye);
        // In EyeSystem.LoseEye, false selects the right eye.
        gameObject.GetComponent<EyeSystem>().LoseEye(false);
        help.Play();
    }

    public void MinusLeftEye()
    {
        abilityManager.SetAbility(UsingAbility.Ability.Eye);
        // In EyeSystem.LoseEye, true selects the left eye.
        gameObject.GetComponent<EyeSystem>().LoseEye(true);
        help.Play();
    }

    public void MinusRightEar()        
    {
        // Losing one ear pans every current audio source fully to the other side. Once both ears
        // are lost, the listener is silenced.
        audioSwitch.LoseRightEar();
        abilityManager.SetAbility(UsingAbility.Ability.Ear);
        help.Play();
    }

    public void MinusLeftEar()
    {
        audioSwitch.LoseLeftEar();
        abilityManager.SetAbility(UsingAbility.Ability.Ear);
        help.Play();
    }

    public void MinusRightFinger()
    {
        abilityManager.SetAbility(UsingAbility.Ability.Nail);
        help.Play();
    }

    public void MinusLeftFinger()
    {
        abilityManager.SetAbility(UsingAbility.Ability.Nail);
        help.Play();
    }

    public void MinusRightFeather()
    {
        abilityManager.SetAbility(UsingAbility.Ability.Feather);
        help.Play();
    }

    public void MinusLeftFeather()
    {
        abilityManager.SetAbility(UsingAbility.Ability.Feather);
        help.Play();
    }

    public void MinusNose()
    {
        abilityManager.SetAbility(UsingAbility.Ability.Nose);
        help.Play();
    }

    public void Death()
    {
        // Death reuses the pause: time stops, the cursor is freed, firing is off, and the death
        // screen opens over the inventory screen. E no longer unpauses.
        Pause pause = GetComponent<Pause>();
        pause.StartPause();
        pause.enabled = false;
        deathScreen.SetActive(true);
    }
}
