/*
 * Plays the game from the outside and checks what the player would see. Each test loads a scene
 * with Scenes.Load, moves game time forward with Scenes.Run, and acts through key presses, held
 * keys, axes and clicks on named objects. The helpers at the top read state back by looking
 * objects up by name, so they only see objects that are active in their hierarchy. HealthOf
 * reaches a private field of Health by reflection. Floor, Enemies, Place and Take build on each
 * other to set up a fight or an ability before the assertions.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes that example/ builds, with the player's keys, axes and clicks.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A new lookup on every use, so it follows whichever Player the scene loaded last.
    /// </summary>
    private static PlayerStats Stats => GameObject.Find("Player").GetComponent<PlayerStats>();

    /// <summary>
    /// The name of the sprite in the HeldItem image, or "none" while that image is disabled; the
    /// tests read the held ability through it.
    /// </summary>
    private static string Held
    {
        get
        {
            Image item = GameObject.Find("HeldItem").GetComponent<Image>();
            return item.enabled ? item.sprite.name : "none";
        }
    }

    /// <summary>
    /// False both for an object that does not exist and for one that is inactive, because Find
    /// skips inactive objects.
    /// </summary>
    private static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Throws NullReferenceException when the object is missing or inactive, because Find then
    /// gives null.
    /// </summary>
    private static Image Img(string name) => GameObject.Find(name).GetComponent<Image>();

    /// <summary>
    /// The unboxing cast needs curHealth to be a float; GetField gives null if the field is
    /// renamed, which fails the call with NullReferenceException.
    /// </summary>
    private static float HealthOf(string enemy) =>
        (float)typeof(Health).GetField("curHealth", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameObject.Find(enemy).GetComponent<Health>());

    /// <summary>
    /// Time.timeScale is reset first because the engine's state is static and the death, victory
    /// and inventory tests leave it at 0. The short run lets the new scene's first frames happen
    /// before the test acts.
    /// </summary>
    private static void Floor()
    {
        Time.timeScale = 1f;
        Scenes.Load("Floor 1");
        Scenes.Run(0.04f);
    }

    /// <summary>
    /// Takes the player out of the zone, to (0, 1, 15), so the enemy group shows, and holds both
    /// enemies still.
    /// </summary>
    private static void Enemies()
    {
        // With the player at z 15 and each enemy at z 15 + d, an enemy's distance to the player is
        // d, which is what the later placements rely on.
        GameObject.Find("Player").transform.position = new Vector3(0f, 1f, 15f);
        Scenes.Run(Engine.Step);
        // Both the AI and the agent are turned off, so an enemy neither decides nor walks; a test
        // turns back on only the parts it needs.
        GameObject.Find("Melee").GetComponent<EnemyAI>().enabled = false;
        GameObject.Find("Sniper").GetComponent<SniperEnemyAI>().enabled = false;
        GameObject.Find("Melee").GetComponent<NavMeshAgent>().enabled = false;
        GameObject.Find("Sniper").GetComponent<NavMeshAgent>().enabled = false;
    }

    private static GameObject Place(string enemy, float x, float z)
    {
        GameObject found = GameObject.Find(enemy);
        // y is fixed at 1, the player's own height, so an enemy's distance to the player is
        // measured along z only.
        found.transform.position = new Vector3(x, 1f, z);
        return found;
    }

    /// <summary>
    /// Opens the inventory, takes the part from its screen, and closes the screen.
    /// </summary>
    private static void Take(string screen, string part)
    {
        Scenes.Press(KeyCode.E);
        // Click's result is asserted, so a take that misses its target fails here and not in a
        // later check.
        Assert.True(Scenes.Click(screen));
        Assert.True(Scenes.Click(part));
        Scenes.Press(KeyCode.E);
    }

    [Fact]
    public void MenuShowsTheDisclaimerThenItsPanelsAndPlayLoadsTheFloor()
    {
        Time.timeScale = 1f;
        Scenes.Load("Start");
        // The disclaimer is still up at 1.9 s and gone by 2.1 s, with the menu hidden while it
        // shows.
        Scenes.Run(1.9f);
        Assert.True(Shown("Disclaimer") && !Shown("Menu"));
        Scenes.Run(0.2f);
        Assert.False(Shown("Disclaimer"));
        Assert.Equal(0.1f, Img("Logo").alphaHitTestMinimumThreshold);
        Scenes.Click("Bindings");
        Assert.True(Shown("BindingsPanel") && !Shown("Menu"));
        Scenes.Click("Back");
        Scenes.Click("Us");
        Assert.True(Shown("UsPanel") && !Shown("BindingsPanel"));
        Scenes.Click("Back");
        Assert.True(Shown("Menu") && !Shown("UsPanel"));
        Scenes.Click("Exit");
        Assert.True(Engine.quitCalled);
        // quitCalled is static, so it is cleared here, or the next test would see a quit it did
        // not cause.
        Engine.quitCalled = false;
        Scenes.Click("Play");
        // SceneManager.LoadScene only records the scene, so one step has to pass before the load
        // shows in Scenes.current.
        Scenes.Run(Engine.Step);
        Assert.Equal("Floor 1", Scenes.current);
    }

    [Fact]
    public void BackToMenuAfterDeathShowsTheMenuWithTimeRunning()
    {
        Floor();
        // Blood starts at 5 (see the other tests), so taking 5 reaches 0 and brings up the death
        // screen with its BackToMenu button.
        Stats.MinusHP(5f);
        Assert.True(Scenes.Click("BackToMenu"));
        // 2.1 s covers the Start scene's disclaimer, which the menu test shows is gone by then, so
        // Menu is shown.
        Scenes.Run(2.1f);
        Assert.Equal("Start", Scenes.current);
        Assert.True(Shown("Menu"));
    }

    [Fact]
    public void PlayerWalksTurnsLooksWithinLimitsAndFalls()
    {
        Floor();
        Transform player = GameObject.Find("Player").transform;
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Engine.SetAxis("Vertical", 1f);
        Scenes.Run(1f);
        Engine.SetAxis("Vertical", 0f);
        Assert.InRange(player.position.z, 5.9f, 6.1f);
        // One step at 45 on Mouse X turns the player to face +x. The -100 on Mouse Y is held at
        // the limit, which gives a camera forward.y of about -0.707, that is, looking 45 degrees
        // down.
        Engine.SetAxis("Mouse X", 45f);
        Engine.SetAxis("Mouse Y", -100f);
        Scenes.Run(Engine.Step);
        Engine.SetAxis("Mouse X", 0f);
        Engine.SetAxis("Mouse Y", 0f);
        Assert.InRange(player.forward.x, 0.99f, 1.01f);
        Assert.InRange(GameObject.Find("Main Camera").transform.forward.y, -0.71f, -0.70f);
        // The player is dropped from y 5: after 0.5 s he is between 2 and 4.9, and after 2 s he
        // rests at 1, the floor height.
        player.position = new Vector3(0f, 5f, 6f);
        Scenes.Run(0.5f);
        Assert.InRange(player.position.y, 2f, 4.9f);
        Scenes.Run(1.5f);
        Assert.InRange(player.position.y, 0.99f, 1.01f);
        player.position = new Vector3(0f, 5f, 6f);
        Scenes.Run(0.1f);
        // A second drop right after landing falls less than 0.1 in 0.1 s, so the fall speed starts
        // again from zero after landing.
        Assert.InRange(player.position.y, 4.9f, 5f);
    }

    [Fact]
    public void FlamethrowerShowsTheFiringHandsBurnsBloodAndHurtsTheEnemyInside()
    {
        Floor();
        Enemies();
        // 5.3 units in front of the player at z 15, which puts Melee inside the flame.
        Place("Melee", 0f, 20.3f);
        Engine.Hold(KeyCode.Mouse0);
        Scenes.Run(Engine.Step);
        Assert.True(Shown("Flame") && Shown("Blob1") && !Shown("HeldItem"));
        Assert.True(GameObject.Find("FlameSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Img("ActiveLeftHand").enabled && !Img("IdleRightHand").enabled);
        Sprite first = Img("Blob1").sprite;
        Scenes.Run(0.1f);
        Assert.NotEqual(first, Img("Blob1").sprite);
        Scenes.Run(0.88f);
        // After about a second of firing, blood has gone from 5 to about 4.9 and Melee's health
        // from 200 to 189–190.
        Assert.InRange(Stats.bloodLvl, 4.89f, 4.91f);
        Assert.InRange(HealthOf("Melee"), 189f, 190f);
        Engine.Release(KeyCode.Mouse0);
        Scenes.Run(Engine.Step);
        Assert.True(!Shown("Flame") && !Shown("Blob1") && Shown("HeldItem"));
        Assert.True(Img("IdleLeftHandNext").enabled && !Img("ActiveLeftHand").enabled);
    }

    [Fact]
    public void FlameStopsHurtingAnEnemyThatLeftIt()
    {
        Floor();
        Enemies();
        Place("Melee", 0f, 20.3f);
        Engine.Hold(KeyCode.Mouse0);
        Scenes.Run(0.3f);
        // Melee is moved 15 units away. Its health is read one step later, and it must not change
        // during the next second of flame.
        Place("Melee", 0f, 30f);
        Scenes.Run(Engine.Step);
        float left = HealthOf("Melee");
        Scenes.Run(1f);
        Engine.Release(KeyCode.Mouse0);
        Assert.True(left < 200f);
        Assert.Equal(left, HealthOf("Melee"));
    }

    [Fact]
    public void EPausesWithTheInventoryAndResumesHidingTheScreenOnShow()
    {
        Floor();
        Scenes.Press(KeyCode.E);
        Assert.True(Shown("Inventory"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
        // While the inventory pauses the game, the fire button must not bring up the flame.
        Scenes.Press(KeyCode.Mouse0);
        Assert.False(Shown("Flame"));
        Scenes.Click("Head");
        Scenes.Press(KeyCode.E);
        Assert.False(Shown("HeadScreen") || Shown("Inventory"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void EachBodyPartShowsItsRemovedImageAndGivesItsAbility()
    {
        Floor();
        AudioSource help = GameObject.Find("HelpSound").GetComponent<AudioSource>();
        foreach ((string screen, string part, string ability) in new[]
        {
            ("Head", "RightEye", "Eye"), ("Head", "LeftEar", "Ear"), ("Head", "Nose", "Nose"), ("LeftWing", "Feather1", "Feather"),
            ("RightWing", "Feather2", "Feather"), ("RightHand", "Finger1", "Nail"), ("LeftHand", "Finger3", "Nail")
        })
        {
            Scenes.Press(KeyCode.E);
            Scenes.Click(screen);
            Assert.True(Scenes.Click(part));
            Assert.True(Shown(part + "Removed") && !Shown(part + "Full"));
            // Hand fingers disappear once taken; head and wing parts stay shown beside their
            // Removed image.
            Assert.Equal(!screen.EndsWith("Hand"), Shown(part));
            Assert.Equal(ability, Held);
            Assert.True(help.isPlaying);
            // isPlaying is cleared by hand, so the next part has to start the help sound again for
            // the check to pass.
            help.isPlaying = false;
            Scenes.Press(KeyCode.E);
        }
    }

    [Fact]
    public void LostEyesDarkenTheViewAndLostEarsPanThenMute()
    {
        Floor();
        Take("Head", "RightEye");
        // One eye gives an overlay alpha of 0.7 and both give 1. One ear pans every source fully
        // left to -1, and the second ear mutes the listener.
        Assert.Equal(0.7f, Img("Blindness").color.a);
        Take("Head", "LeftEye");
        Assert.Equal(1f, Img("Blindness").color.a);
        Take("Head", "RightEar");
        Assert.All(Object.FindObjectsOfType<AudioSource>(), s => Assert.Equal(-1f, s.panStereo));
        Assert.Equal(1f, AudioListener.volume);
        Take("Head", "LeftEar");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void EyeExplosionKillsEnemiesWithinTwentyAndIsUsedUp()
    {
        Floor();
        Take("Head", "RightEye");
        Enemies();
        // Melee is 18 units from the player and Sniper 22, so only Melee is within the 20 of the
        // explosion; Sniper keeps its full 200.
        Place("Melee", 0f, 33f);
        Place("Sniper", 0f, 37f);
        Scenes.Press(KeyCode.Mouse1);
        Assert.Equal("none", Held);
        Assert.True(Shown("Explosion(Clone)"));
        Scenes.Run(1.4f);
        Assert.False(Shown("Explosion(Clone)") || Shown("Melee"));
        Assert.Equal(200f, HealthOf("Sniper"));
    }

    [Fact]
    public void EarStaysAndItsShieldGoesTenSecondsAfterGrowingWhileOtherAbilitiesAreUsedUp()
    {
        Floor();
        foreach ((string screen, string part) in new[] { ("Head", "Nose"), ("LeftWing", "Feather1") })
        {
            Take(screen, part);
            // The secondary button uses Nose and Feather up at once; the Ear is still held after
            // use.
            Scenes.Press(KeyCode.Mouse1);
            Assert.Equal("none", Held);
        }
        Take("Head", "LeftEar");
        Scenes.Press(KeyCode.Mouse1);
        Assert.Equal("Ear", Held);
        Scenes.Run(1f);
        // The shield reaches a scale of about 10 in its first second. It is still there at 10.5 s
        // and gone by 11 s, so it lasts ten seconds after growing.
        Assert.InRange(GameObject.Find("Shield(Clone)").transform.localScale.x, 10f, 10.3f);
        Scenes.Run(9.5f);
        Assert.True(Shown("Shield(Clone)"));
        Scenes.Run(0.5f);
        Assert.False(Shown("Shield(Clone)"));
    }

    [Fact]
    public void ArrowPiercesEachEnemyOnceAndStopsAfterTwoHundredUnitsOrAtAnObstacle()
    {
        Floor();
        Take("LeftWing", "Feather1");
        Enemies();
        Place("Melee", 0f, 25f);
        Place("Sniper", 0f, 30f);
        Scenes.Press(KeyCode.Mouse1);
        Scenes.Run(0.2f);
        // After 0.2 s Melee is moved ahead of the arrow's path again, so a second hit would take
        // it below 100; each enemy ending at 100 means one hit apiece.
        Place("Melee", 0f, 35f);
        Scenes.Run(0.5f);
        Assert.Equal(100f, HealthOf("Melee"));
        Assert.Equal(100f, HealthOf("Sniper"));
        Assert.True(Shown("Arrow(Clone)"));
        // After 3.7 s in all the arrow is gone, having passed its limit of two hundred units.
        Scenes.Run(3f);
        Assert.False(Shown("Arrow(Clone)"));
        // The obstacle at z 20 lies between the player and Melee, so the second arrow is gone
        // within 0.3 s and Melee's health does not change.
        GameObject.Find("Obstacle").transform.position = new Vector3(0f, 2f, 20f);
        Take("RightWing", "Feather2");
        Scenes.Press(KeyCode.Mouse1);
        Scenes.Run(0.3f);
        Assert.False(Shown("Arrow(Clone)"));
        Assert.Equal(100f, HealthOf("Melee"));
    }

    [Fact]
    public void NailPlacesAWallOnTheFloorUnderTheCrosshairThatGoesAfterSevenSeconds()
    {
        Floor();
        Take("RightHand", "Finger1");
        Engine.Hold(KeyCode.Mouse1);
        Scenes.Run(0.1f);
        // With the view level, holding the button shows no ghost; after the view is tilted down,
        // the ghost stands on the floor at y 0.
        Assert.False(Shown("WallGhost"));
        Engine.Release(KeyCode.Mouse1);
        Engine.SetAxis("Mouse Y", -10f);
        Scenes.Run(Engine.Step);
        Engine.SetAxis("Mouse Y", 0f);
        Scenes.Run(0.1f);
        Assert.False(Shown("WallGhost") || Shown("Wall(Clone)"));
        Assert.Equal("Nail", Held);
        Engine.Hold(KeyCode.Mouse1);
        Scenes.Run(0.1f);
        Assert.Equal(0f, GameObject.Find("WallGhost").transform.position.y, 3);
        Engine.Release(KeyCode.Mouse1);
        Scenes.Run(Engine.Step);
        Assert.True(Shown("Wall(Clone)") && !Shown("WallGhost"));
        Assert.Equal("none", Held);
        // The wall is still there at 6.9 s and gone by 7.1 s.
        Scenes.Run(6.9f);
        Assert.True(Shown("Wall(Clone)"));
        Scenes.Run(0.2f);
        Assert.False(Shown("Wall(Clone)"));
    }

    [Fact]
    public void MeleeEnemyChasesStopsWithinThreeMetresAndHitsEveryFifthOfASecond()
    {
        Floor();
        Enemies();
        GameObject melee = Place("Melee", 0f, 20f);
        melee.GetComponent<EnemyAI>().enabled = true;
        melee.GetComponent<NavMeshAgent>().enabled = true;
        // Steps until the first hit, with at most 100 steps, so a melee that never lands a hit
        // fails the assertion below and the test does not hang.
        for (int i = 0; i < 100 && Stats.bloodLvl == 5f; i++)
            Scenes.Run(Engine.Step);
        // The first hit takes 3 blood, 5 to 2. Melee stops between 3 and 3.5 units from the player
        // at z 15 and faces -z toward him.
        Assert.Equal(2f, Stats.bloodLvl);
        float z = melee.transform.position.z;
        Assert.InRange(z, 18f, 18.5f);
        Assert.True(melee.transform.forward.z < -0.99f);
        // There is no second hit and no move by 0.18 s. By 0.24 s the second hit takes blood from
        // 2 past 0 and the death screen shows.
        Scenes.Run(0.18f);
        Assert.Equal(2f, Stats.bloodLvl);
        Assert.Equal(z, melee.transform.position.z);
        Scenes.Run(0.06f);
        Assert.True(Shown("DeathScreen"));
    }

    [Fact]
    public void SniperDropsAMeteorTenUnitsAboveThePlayerThatFallsOnHim()
    {
        Floor();
        Enemies();
        Place("Sniper", 0f, 30f).GetComponent<SniperEnemyAI>().enabled = true;
        Scenes.Run(Engine.Step);
        Vector3 meteor = GameObject.Find("Meteor(Clone)").transform.position;
        // The meteor appears at y 11, 10 above the player's y of 1, right over his z of 15; it
        // takes all 5 blood within 3 s.
        Assert.Equal(11f, meteor.y, 3);
        Assert.Equal(15f, meteor.z, 3);
        Scenes.Run(3f);
        Assert.False(Shown("Meteor(Clone)"));
        Assert.Equal(0f, Stats.bloodLvl);
        Assert.True(Shown("DeathScreen"));
    }

    [Theory]
    [InlineData(2.5f, true, false, false)]
    [InlineData(5f, false, true, false)]
    [InlineData(15f, false, false, true)]
    [InlineData(25f, false, true, false)]
    public void SniperHitsClosesInShootsOrChasesByDistance(float gap, bool hits, bool moves, bool shoots)
    {
        Floor();
        Enemies();
        // The sniper stands 0.5 + gap from the player, so gap 2.5 gives 3, 5 gives 5.5, 15 gives
        // 15.5 and 25 gives 25.5. It must move more than 0.1 in 0.1 s to count as moving.
        GameObject sniper = Place("Sniper", 0f, 15.5f + gap);
        sniper.GetComponent<SniperEnemyAI>().enabled = true;
        sniper.GetComponent<NavMeshAgent>().enabled = true;
        Scenes.Run(0.1f);
        Assert.Equal(hits, Stats.bloodLvl < 5f);
        Assert.Equal(moves, sniper.transform.position.z < 15.4f + gap);
        Assert.Equal(shoots, Shown("Meteor(Clone)"));
    }

    [Fact]
    public void MeteorBreaksOnTheGroundAndDoesNothingAfterTouchingTheShield()
    {
        Floor();
        Take("Head", "RightEar");
        Enemies();
        SniperEnemyAI sniper = Place("Sniper", 0f, 30f).GetComponent<SniperEnemyAI>();
        sniper.enabled = true;
        Scenes.Run(Engine.Step);
        sniper.enabled = false;
        // Stepping 5 units aside makes the first meteor miss; it is gone within 4 s. The second
        // meteor, dropped after the shield is raised, is still there after 4 s, and blood stays at
        // 5.
        GameObject.Find("Player").transform.position = new Vector3(5f, 1f, 15f);
        Scenes.Run(4f);
        Assert.False(Shown("Meteor(Clone)"));
        Scenes.Press(KeyCode.Mouse1);
        sniper.enabled = true;
        Scenes.Run(Engine.Step);
        sniper.enabled = false;
        Scenes.Run(4f);
        Assert.True(Shown("Meteor(Clone)"));
        Assert.Equal(5f, Stats.bloodLvl);
    }

    [Fact]
    public void EnemyDiesAtZeroHealthAndItsAppleHealsThePlayerUpToMax()
    {
        Floor();
        Enemies();
        Health melee = GameObject.Find("Melee").GetComponent<Health>();
        melee.TakeDamage(150f);
        Assert.Equal(50f, HealthOf("Melee"));
        // With seed 1 the kill drops an Apple, and with seed 0 the test expects none; health goes
        // from 200 to 50 to 0.
        Engine.Seed(1);
        melee.TakeDamage(50f);
        Scenes.Run(Engine.Step);
        Assert.False(Shown("Melee"));
        Stats.MinusHP(1f);
        GameObject.Find("Player").transform.position = GameObject.Find("Apple(Clone)").transform.position;
        // Blood at 4 plus the apple ends at 5, so healing stops at the maximum.
        Scenes.Run(0.1f);
        Assert.False(Shown("Apple(Clone)"));
        Assert.Equal(5f, Stats.bloodLvl);
        Engine.Seed(0);
        GameObject.Find("Sniper").GetComponent<Health>().TakeDamage(200f);
        Scenes.Run(Engine.Step);
        Assert.False(Shown("Sniper") || Shown("Apple(Clone)"));
    }

    [Fact]
    public void BloodStaysWithinItsRangeFillsTheBarFromTheBottomAndDeathPauses()
    {
        Floor();
        Image bar = Img("BloodBar");
        Assert.True(bar.type == Image.Type.Filled && bar.fillMethod == Image.FillMethod.Vertical && bar.fillOrigin == (int)Image.OriginVertical.Bottom);
        Stats.MinusHP(2f);
        // 5 - 2 = 3 blood fills 3 / 5 = 0.6 of the bar. PlusHP stops at 5, SetProgress(1.5) is
        // held at 1, and MinusHP(7) stops at 0.
        Assert.Equal(0.6f, bar.fillAmount, 3);
        Stats.PlusHP(10f);
        Assert.Equal(5f, Stats.bloodLvl);
        GameObject.Find("Player").GetComponent<HPBar>().SetProgress(1.5f);
        Assert.Equal(1f, bar.fillAmount);
        Stats.MinusHP(7f);
        Assert.Equal(0f, Stats.bloodLvl);
        Assert.Equal(0f, bar.fillAmount);
        Assert.True(Shown("DeathScreen"));
        Assert.Equal(0f, Time.timeScale);
        // E must not unpause the game once the death screen is up; the victory test checks the
        // same for its screen.
        Scenes.Press(KeyCode.E);
        Assert.True(Shown("DeathScreen") && Time.timeScale == 0f);
    }

    [Fact]
    public void EnemiesShowOnceThePlayerLeavesTheZoneAndLeavingTheVictoryTriggerWins()
    {
        Floor();
        Assert.False(Shown("Enemies"));
        Engine.SetAxis("Vertical", 1f);
        // Two seconds of walking takes the player out of the zone, which brings up the enemy
        // group. At z -40 he is still inside the victory trigger, and leaving it at -50 wins.
        Scenes.Run(2f);
        Engine.SetAxis("Vertical", 0f);
        Assert.True(Shown("Melee"));
        Transform player = GameObject.Find("Player").transform;
        player.position = new Vector3(0f, 1f, -40f);
        Scenes.Run(0.1f);
        Assert.False(Shown("VictoryScreen"));
        player.position = new Vector3(0f, 1f, -50f);
        Scenes.Run(Engine.Step);
        Assert.True(Shown("VictoryScreen"));
        Assert.Equal(0f, Time.timeScale);
        Scenes.Press(KeyCode.E);
        Assert.True(Shown("VictoryScreen") && Time.timeScale == 0f);
    }

    [Fact]
    public void ClickFiresOnlyInsideTheButtonShape()
    {
        Time.timeScale = 1f;
        Scenes.Load("Start");
        Scenes.Run(2.1f);
        // The click at (80, 0) falls outside the button's shape and leaves the menu; the one at
        // (40, -40) falls inside and opens the panel.
        Scenes.Click("Bindings", 80f, 0f);
        Assert.True(Shown("Menu"));
        Scenes.Click("Bindings", 40f, -40f);
        Assert.True(Shown("BindingsPanel"));
    }

    [Fact]
    public void AmbientSoundPlaysAtTheStartThenAfterEachThreeToFiveSecondsUntilStopped()
    {
        Floor();
        AudioSource sound = GameObject.Find("Ambience").GetComponent<AudioSource>();
        RandomSound random = GameObject.Find("Ambience").GetComponent<RandomSound>();
        Assert.True(sound.isPlaying);
        sound.isPlaying = false;
        // Silent through 2.9 s and playing again by 5.1 s, which fits a wait of three to five
        // seconds. After StopSounds there is nothing for 6 s.
        Scenes.Run(2.9f);
        Assert.False(sound.isPlaying);
        Scenes.Run(2.2f);
        Assert.True(sound.isPlaying);
        random.StopSounds();
        sound.isPlaying = false;
        Scenes.Run(6f);
        Assert.False(sound.isPlaying);
        random.StartSounds();
        Scenes.Run(5.1f);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void HandsBobBelowThirtyPercentBloodAndSettleAbove()
    {
        Floor();
        Transform hands = GameObject.Find("Hands").transform;
        Scenes.Run(1f);
        Assert.Equal(0f, hands.localPosition.magnitude);
        // 5 - 4.2 = 0.8 blood is 16 %, below 30 %, so the hands bob. PlusHP stops at 5, and the
        // hands settle within 2 s.
        Stats.MinusHP(4.2f);
        Scenes.Run(0.5f);
        Assert.True(hands.localPosition.magnitude > 0.01f);
        Stats.PlusHP(5f);
        Scenes.Run(2f);
        Assert.True(hands.localPosition.magnitude < 0.001f);
    }
}
