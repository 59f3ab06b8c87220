/*
 * Holds the one ability the player currently owns, shows its icon, and uses it with the right
 * mouse button. On press, Ear launches and is kept, while Eye, Feather and Nose launch and clear
 * the ability. Nail starts wall placement on press and is cleared on release once UseWall.Place
 * returns true. SetAbility stores the ability and chooses the icon sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UsingAbility : MonoBehaviour
{
    [SerializeField] private Ability curAbility;
    public enum Ability
    {
        None,
        Ear, 
        Eye,
        Feather, 
        Nail, 
        Nose
    }

    private UseFeather useFeather;
    private UseWall useWall;
    private UseEye useEye;
    private UseEar useEar;
    [SerializeField] private Image curItem;
    /// <summary>
    /// items needs at least five sprites, in the order Eye, Nose, Ear, Nail, Feather, since
    /// SetAbility reads indexes 0 to 4.
    /// </summary>
    [SerializeField] private Sprite[] items;

    void Start()
    {
        useFeather = GetComponent<UseFeather>();
        useWall = GetComponent<UseWall>();
        useEye = GetComponent<UseEye>();
        useEar = GetComponent<UseEar>();
    }

    void Update()
    {
        // While no ability is held, right-button presses and releases are ignored.
        if(curAbility != Ability.None)
        {
            if(Input.GetKeyDown(KeyCode.Mouse1))
            {
                UseAbility();
            }
            if(Input.GetKeyUp(KeyCode.Mouse1))
            {
                EndAbility();
            }
        }
    }

    void UseAbility()
    {
        switch(curAbility)
        {
            case Ability.Ear:
                UseEar();
                break;
            case Ability.Eye:
                UseEye();
                break;
            case Ability.Feather:
                UseFeather();
                break;
            case Ability.Nail:
                UseNail();
                break;
            case Ability.Nose:
                UseNose();
                break;

        }
    }

    void EndAbility()
    {
        // Only Nail reacts to the button being released. It is used up only if a wall was placed.
        if(curAbility == Ability.Nail)
        {
            if (useWall.Place()) SetAbility(Ability.None);
        }
    }
    void UseEar()
    {
        useEar.Launch();
    }
    void UseEye()
    {
        useEye.Launch();
        SetAbility(Ability.None);
    }

    void UseFeather()
    {
        useFeather.Launch();
        SetAbility(Ability.None);
    }

    void UseNail()
    {
        // Pressing only starts placement. The wall is placed on release in EndAbility.
        useWall.isPlacing = true;
    }
    void UseNose()
    {
        // The nose ability runs the eye launch. UseEye already clears the ability, so the next
        // line sets None a second time.
        UseEye();
        SetAbility(Ability.None);
    }
    public void SetAbility(Ability ability)
    {
        curAbility = ability;

        switch(curAbility)
        {
            case Ability.Eye:
                curItem.sprite = items[0];
                curItem.enabled = true;
                break;
            case Ability.Nose:
                curItem.sprite = items[1];
                curItem.enabled = true;
                break;
            case Ability.Ear:
                curItem.sprite = items[2];
                curItem.enabled = true;
                break;
            case Ability.Nail:
                curItem.sprite = items[3];
                curItem.enabled = true;
                break;
            case Ability.Feather:
                curItem.sprite = items[4];
                curItem.enabled = true;
                break;
            case Ability.None:
                // None only hides the icon and leaves the previous sprite assigned.
                curItem.enabled = false;
                break;
        }
    }
}
