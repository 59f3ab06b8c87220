/*
 * Load empties Engine and rebuilds the named scene in code, adding components and filling their
 * fields through reflection. Run steps Engine frames and, between frames, performs any scene
 * change a script asked for through Engine.sceneToLoad. Press and Click feed input into those
 * frames, and Status reads the live objects back as one line. current, time and the enemies list
 * are shared across these calls: time keeps growing across loads, while enemies is emptied by Load
 * and refilled by Enemy each time Floor 1 is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part of Unity: builds the scenes "Start" and "Floor 1" in code, as the scenes join
/// the scripts and set their inspector values, and runs their frames. The tests use it too.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set to whatever name Load was given, even one with no scene, so an unknown name still shows
    /// in the status line.
    /// </summary>
    public static string current;
    /// <summary>
    /// Seconds of frames run since the program started, one Step per frame; Load never resets it.
    /// </summary>
    public static float time;
    /// <summary>
    /// The Health of every enemy Enemy built; Status counts the entries that are not null.
    /// </summary>
    private static readonly List<Health> enemies = new List<Health>();

    /// <summary>
    /// The objects whose being on show the status line reports.
    /// </summary>
    private static readonly string[] shown =
    {
        "Disclaimer", "Menu", "BindingsPanel", "UsPanel", "Inventory", "HeadScreen", "LeftWingScreen", "RightWingScreen",
        "RightHandScreen", "LeftHandScreen", "DeathScreen", "VictoryScreen", "Enemies", "Flame", "Blob1", "Blindness", "WallGhost",
        "Meteor(Clone)", "Explosion(Clone)", "Shield(Clone)", "Arrow(Clone)", "Wall(Clone)", "Apple(Clone)"
    };

    public static void Load(string scene)
    {
        // Clearing first removes the old objects, coroutines and Invoke timers, so nothing from
        // the previous scene runs in the new one.
        Engine.Clear();
        enemies.Clear();
        current = scene;
        if (scene == "Start")
            BuildStart();
        else if (scene == "Floor 1")
            BuildFloor();
        else
            Debug.Log("No scene named " + scene);
    }

    /// <summary>
    /// Runs frames for the given seconds, loading whichever scene a script asks for.
    /// </summary>
    public static void Run(float seconds)
    {
        // The frame count is seconds / Step rounded, so "wait 1" runs 50 frames, and a time under
        // half a step (such as 0.005) runs none. The loop also stops as soon as Application.Quit
        // is called.
        for (int frames = (int)System.Math.Round(seconds / Engine.Step); frames > 0 && !Engine.quitCalled; frames--)
        {
            Engine.Frame();
            // Adds Step rather than Time.deltaTime, so the clock still counts frames while
            // timeScale is 0 and the game is paused.
            time += Engine.Step;
            if (Engine.sceneToLoad != null)
            {
                string next = Engine.sceneToLoad;
                // Cleared before Load so the same request is not loaded again after the next
                // frame; Engine.Clear does not touch it.
                Engine.sceneToLoad = null;
                Load(next);
            }
        }
    }

    /// <summary>
    /// The key goes down for one frame, then up.
    /// </summary>
    public static void Press(KeyCode key)
    {
        // Hold marks the key as down only if it was not already held, so pressing a key that is
        // held gives no key-down frame.
        Engine.Hold(key);
        // One frame sees GetKeyDown; Engine.Frame empties the down set at its end, so the next
        // frame does not see it.
        Run(Engine.Step);
        Engine.Release(key);
        // A second frame lets scripts see GetKeyUp for the release.
        Run(Engine.Step);
    }

    /// <summary>
    /// A pointer click on the named button on show, at its position moved by dx and dy.
    /// </summary>
    public static bool Click(string button, float dx = 0f, float dy = 0f)
    {
        // Find returns a single object, so when names repeat, such as the two Back buttons or the
        // two BackToMenu buttons, the click goes to whichever one Find returns.
        GameObject target = GameObject.Find(button);
        IPointerClickHandler handler = target == null ? null : target.GetComponent<IPointerClickHandler>();
        if (handler == null)
            return false;
        // The point is the button's world position plus the offsets; Button gives each button a
        // square reaching 50 units each way from its centre, so offsets beyond ±50 lie outside
        // that square.
        Vector3 at = target.transform.position;
        handler.OnPointerClick(new PointerEventData { position = new Vector2(at.x + dx, at.y + dy) });
        // True means a handler received the event, not that the point fell inside the button.
        return true;
    }

    /// <summary>
    /// Scene, time, blood, held ability, what is on show, the sounds heard since the last status
    /// (each is heard once), and enemies left.
    /// </summary>
    public static string Status()
    {
        GameObject player = GameObject.Find("Player");
        GameObject held = GameObject.Find("HeldItem");
        Image item = held == null ? null : held.GetComponent<Image>();
        // Any source still playing counts as heard; clearing isPlaying afterwards reports each
        // Play only once, since sounds here have no clip length to end them.
        AudioSource[] heard = Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).ToArray();
        foreach (AudioSource sound in heard)
            sound.isPlaying = false;
        // Without a Player, as in the Start scene, blood shows "-". held shows the HeldItem sprite
        // name only while its Image is enabled, and shown lists the names from shown that Find
        // returns.
        return $"[{current}] t={time:0.00}s blood={(player == null ? "-" : player.GetComponent<PlayerStats>().bloodLvl.ToString("0.00"))}"
            + $" held={(item != null && item.enabled ? item.sprite.name : "none")} shown={string.Join(",", shown.Where(n => GameObject.Find(n) != null))}"
            + $" heard={string.Join(",", heard.Select(s => s.gameObject.name))} enemies={enemies.Count(e => e != null)}";
    }

    private static void BuildStart()
    {
        Transform canvas = Ui("Canvas", null).transform;
        GameObject disclaimer = Ui("Disclaimer", canvas), menu = Ui("Menu", canvas), bindings = Ui("BindingsPanel", canvas), us = Ui("UsPanel", canvas);
        // Set fills the four MenuManage fields by name with the panels just made, so the menu
        // script can switch them on and off.
        MenuManage manage = Set(canvas.gameObject.AddComponent<MenuManage>(), ("disclamer", disclaimer), ("menu", menu), ("bindings", bindings), ("us", us));
        Img("Logo", menu.transform).gameObject.AddComponent<Clickable>();
        Button("Play", menu.transform, manage.Play);
        Button("Bindings", menu.transform, manage.ShowBindings);
        Button("Us", menu.transform, manage.ShowUs);
        Button("Exit", menu.transform, manage.Exit);
        // Each panel gets its own Back button, and both buttons call ShowMenu.
        Button("Back", bindings.transform, manage.ShowMenu);
        Button("Back", us.transform, manage.ShowMenu);
    }

    private static void BuildFloor()
    {
        // On the "ground" layer and tagged Ground; UseWall's floorMask below selects this layer.
        Solid(Obj("Ground", null, new Vector3(0f, -0.5f, 0f)), "ground", new Vector3(200f, 1f, 200f)).tag = "Ground";
        Solid(Obj("Obstacle", null, new Vector3(-20f, 2f, 20f)), "obstacle", new Vector3(4f, 4f, 1f));

        // Engine.Prefab takes the object out of the scene, so a prefab gets no frames of its own
        // and appears only through copies made from it.
        GameObject meteor = Engine.Prefab(Ball(new GameObject("Meteor"), 0.5f));
        meteor.AddComponent<Meteor>();
        GameObject explosion = Engine.Prefab(new GameObject("Explosion"));
        explosion.AddComponent<EyeExplosion>();
        GameObject shield = Engine.Prefab(Ball(new GameObject("Shield"), 1f));
        // Shield copies start at zero scale.
        shield.transform.localScale = Vector3.zero;
        shield.AddComponent<EarShield>();
        GameObject arrow = Engine.Prefab(new GameObject("Arrow"));
        // GetMask returns an int, and FieldInfo.SetValue applies no user-defined conversion, so
        // the cast to LayerMask is needed for the field to accept it.
        Set(arrow.AddComponent<FeatherArrow>(), ("enemyLayer", (LayerMask)LayerMask.GetMask("enemy")), ("obstacleLayer", (LayerMask)LayerMask.GetMask("obstacle")));
        GameObject wall = Engine.Prefab(Solid(new GameObject("Wall"), "obstacle", new Vector3(4f, 3f, 0.5f)));
        GameObject apple = Engine.Prefab(Ball(new GameObject("Apple"), 0.4f));
        Set(apple.AddComponent<Apple>(), ("healing", 2f));

        GameObject player = Obj("Player", null, new Vector3(0f, 1f, 0f));
        player.tag = "Player";
        player.layer = LayerMask.NameToLayer("player");
        player.AddComponent<CharacterController>();
        // Named "Main Camera" and tagged MainCamera, so Camera.main returns this camera while it
        // is enabled.
        GameObject eye = Obj("Main Camera", player.transform, new Vector3(0f, 0.6f, 0f));
        eye.tag = "MainCamera";
        Camera camera = eye.AddComponent<Camera>();
        // A trigger box 4 deep whose centre sits 3 units ahead of the camera. It is inactive until
        // Shooting, which is given it below, turns it on.
        GameObject flame = Solid(Obj("Flame", eye.transform, new Vector3(0f, 0f, 3f)), null, new Vector3(1f, 1f, 4f), true);
        flame.AddComponent<FlamethrowerDamage>();
        flame.SetActive(false);
        GameObject ghost = Obj("WallGhost", null, Vector3.zero);
        ghost.SetActive(false);

        Transform canvas = Ui("Canvas", null).transform;
        GameObject hands = Ui("Hands", canvas);
        hands.AddComponent<SimpleBreathingEffect>();
        Image held = Img("HeldItem", hands.transform);
        // Disabled, so Status reports held=none until a script enables the image.
        held.enabled = false;

        player.AddComponent<PlayerMovement>().playerCamera = camera;
        PlayerStats stats = player.AddComponent<PlayerStats>();
        Set(player.AddComponent<HPBar>(), ("fillImage", Img("BloodBar", canvas)));
        // Ability sprites in the order Eye, Nose, Ear, Nail, Feather, each a blank sprite named
        // after its part.
        Set(player.AddComponent<UsingAbility>(), ("curItem", held), ("items", new[] { "Eye", "Nose", "Ear", "Nail", "Feather" }.Select(Art).ToArray()));
        Set(player.AddComponent<UseFeather>(), ("arrowPrefab", arrow), ("anchorPoint", Obj("ArrowAnchor", eye.transform, new Vector3(0.3f, -0.2f, 0.5f)).transform), ("playerCamera", camera));
        Set(player.AddComponent<UseWall>(), ("wallPrefab", wall), ("wallGhost", ghost), ("floorMask", (LayerMask)LayerMask.GetMask("ground")));
        Set(player.AddComponent<UseEye>(), ("explosionPrefab", explosion));
        Set(player.AddComponent<UseEar>(), ("shieldPrefab", shield));
        player.AddComponent<EyeSystem>().blindnessOverlay = Img("Blindness", canvas, false);
        SimpleEarDamageSystem ears = player.AddComponent<SimpleEarDamageSystem>();
        // Pause is made here but filled at 233, once the inventory and Shooting it refers to
        // exist.
        Pause pause = player.AddComponent<Pause>();
        Shooting shooting = Set(player.AddComponent<Shooting>(), ("shooting", Sound("FlameSound", player.transform)), ("flamethrower", flame), ("stats", stats));
        // HandsManager's curItem takes the HeldItem GameObject, while UsingAbility's takes its
        // Image; SetValue needs each value to match the field's type.
        HandsManager handsManager = Set(player.AddComponent<HandsManager>(), ("curItem", held.gameObject), ("blobs", new[] { Blob("Blob1", hands.transform), Blob("Blob2", hands.transform) }));
        // Each hand image is named after the HandsManager field that receives it.
        foreach (string hand in new[] { "IdleLeftHandFirst", "IdleLeftHandNext", "IdleRightHand", "ActiveLeftHand", "ActiveRightHandBottom", "ActiveRightHandTop" })
            Set(handsManager, (hand, Img(hand, hands.transform)));

        GameObject death = Ui("DeathScreen", canvas, false);
        // Death and victory screens start hidden, each with its own Final, and each has a button
        // named BackToMenu.
        Button("BackToMenu", death.transform, death.AddComponent<Final>().BackToMenu);
        GameObject victory = Ui("VictoryScreen", canvas, false);
        Button("BackToMenu", victory.transform, victory.AddComponent<Final>().BackToMenu);
        string[] feathers = { "Feather1", "Feather2", "Feather3", "Feather4", "Feather5" };
        string[] fingers = { "Finger1", "Finger2", "Finger3", "Finger4", "Finger5" };
        // The right-hand screen is built first so its rightHand flag can be set true; the
        // left-hand screen uses the same script but keeps that flag's default.
        GameObject rightHand = PartScreen<RightHandSelect>("RightHandScreen", canvas, stats, fingers);
        Set(rightHand.GetComponent<RightHandSelect>(), ("rightHand", true));
        GameObject inventory = Ui("Inventory", canvas, false);
        SelectingScreensManager screens = Set(inventory.AddComponent<SelectingScreensManager>(), ("pauseManager", pause),
            ("headScreen", PartScreen<HeadSelect>("HeadScreen", canvas, stats, "RightEye", "RightEar", "LeftEye", "LeftEar", "Nose")),
            ("leftWingScreen", PartScreen<LeftWingScript>("LeftWingScreen", canvas, stats, feathers)),
            ("rightWingScreen", PartScreen<RightWingSelect>("RightWingScreen", canvas, stats, feathers)),
            ("rightHandScreen", rightHand), ("leftHandScreen", PartScreen<RightHandSelect>("LeftHandScreen", canvas, stats, fingers)));
        // Each inventory button calls the SelectingScreensManager method of the same name, for
        // example "Head" calls Head().
        foreach (string part in new[] { "Head", "LeftWing", "RightWing", "RightHand", "LeftHand" })
            Button(part, inventory.transform, Handler(screens, part));
        Set(pause, ("invScreen", inventory), ("shooting", shooting));
        Set(stats, ("help", Sound("HelpSound", player.transform)), ("audioSwitch", ears), ("deathScreen", death));

        GameObject group = Obj("Enemies", null, Vector3.zero);
        Enemy("Melee", group.transform, new Vector3(0f, 1f, 40f), apple).AddComponent<EnemyAI>();
        Set(Enemy("Sniper", group.transform, new Vector3(10f, 1f, 45f), apple).AddComponent<SniperEnemyAI>(), ("meteorPrefab", meteor));
        Set(Solid(Obj("Zone", null, new Vector3(0f, 0.25f, 0f)), null, new Vector3(20f, 0.5f, 20f), true).AddComponent<ZoneCheck>(), ("enemyGroup", group));
        // Two trigger zones: a 20 by 20 one at the centre, given the enemy group, and a 10 by 10
        // one at z = -40, given Pause and the victory screen.
        Set(Solid(Obj("Victory", null, new Vector3(0f, 0.25f, -40f)), null, new Vector3(10f, 0.5f, 10f), true).AddComponent<VictoryCheck>(), ("pause", pause), ("scr", victory));
        GameObject ambience = Obj("Ambience", null, Vector3.zero);
        // RandomSound plays through an AudioSource on the same object.
        ambience.AddComponent<RandomSound>().sound = ambience.AddComponent<AudioSource>();
    }

    /// <summary>
    /// A screen of body parts: for each part its removed image (hidden), its full image and its
    /// button, joined to the fields and handler named after the part.
    /// </summary>
    private static GameObject PartScreen<T>(string name, Transform canvas, PlayerStats stats, params string[] parts) where T : MonoBehaviour
    {
        GameObject screen = Ui(name, canvas, false);
        // Every part screen's script gets the one PlayerStats in its playerStats field.
        T script = Set(screen.AddComponent<T>(), ("playerStats", stats));
        foreach (string part in parts)
        {
            // The first letter is lowered to make the field name: "RightEye" gives the fields
            // rightEye and rightEyeFull, filled with the hidden "RightEyeRemoved" image and the
            // shown "RightEyeFull" image, and a button calling RightEye().
            string field = char.ToLower(part[0]) + part.Substring(1);
            Set(script, (field, Img(part + "Removed", screen.transform, false).gameObject), (field + "Full", Img(part + "Full", screen.transform).gameObject));
            GameObject button = Button(part, screen.transform, Handler(script, part));
            // Only RightHandSelect screens, which here means both hand screens, also take a button
            // field, such as finger1Button for "Finger1".
            if (script is RightHandSelect)
                Set(script, (field + "Button", button));
        }
        return screen;
    }

    private static GameObject Enemy(string name, Transform group, Vector3 position, GameObject apple)
    {
        // A 1 by 2 by 1 box on the "enemy" layer, the layer named in the arrow's enemyLayer.
        GameObject enemy = Solid(Obj(name, group, position), "enemy", new Vector3(1f, 2f, 1f));
        enemy.AddComponent<NavMeshAgent>();
        // Each enemy starts at 200 health with the apple as its healPrefab and is added to enemies
        // for the status count.
        enemies.Add(Set(enemy.AddComponent<Health>(), ("maxHealth", 200f), ("healPrefab", apple)));
        return enemy;
    }

    /// <summary>
    /// Cycles three blank sprites, "Blob1 1" to "Blob1 3", at 0.1 s each; these private serialized
    /// fields are reachable because Set searches non-public fields.
    /// </summary>
    private static UISpriteAnimation Blob(string name, Transform parent) =>
        Set(Img(name, parent).gameObject.AddComponent<UISpriteAnimation>(), ("sprites", new[] { Art(name + " 1"), Art(name + " 2"), Art(name + " 3") }), ("frameTime", 0.1f));

    /// <summary>
    /// Sets fields as the inspector does, private [SerializeField] ones included.
    /// </summary>
    private static T Set<T>(T component, params (string field, object value)[] fields) where T : Component
    {
        foreach ((string field, object value) in fields)
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }

    private static GameObject Obj(string name, Transform parent, Vector3 localPosition, params System.Type[] types)
    {
        GameObject made = new GameObject(name, types);
        // The parent is set before the local position, so the position given ends up relative to
        // that parent.
        made.transform.parent = parent;
        made.transform.localPosition = localPosition;
        return made;
    }

    private static GameObject Ui(string name, Transform parent, bool active = true)
    {
        // A canvas sits at the centre of a 1920 by 1080 screen, as an overlay canvas does.
        GameObject made = Obj(name, parent, parent == null ? new Vector3(960f, 540f, 0f) : Vector3.zero, typeof(RectTransform));
        // Screens passed false start hidden, and Find in Status does not report them until a
        // script shows them.
        made.SetActive(active);
        return made;
    }

    private static Image Img(string name, Transform parent, bool active = true) => Ui(name, parent, active).AddComponent<Image>();

    private static GameObject Button(string name, Transform parent, UnityAction onPressed)
    {
        GameObject button = Ui(name, parent);
        // A 100 by 100 square centred on the button.
        button.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-50f, -50f), new Vector2(50f, -50f), new Vector2(50f, 50f), new Vector2(-50f, 50f) };
        CheckingColliderButton checking = button.AddComponent<CheckingColliderButton>();
        // A fresh event is created, so the given handler is the only listener.
        checking.onPressed = new UnityEvent();
        checking.onPressed.AddListener(onPressed);
        return button;
    }

    /// <summary>
    /// Binds the named instance method of target as a parameterless void action. CreateDelegate
    /// throws ArgumentException if there is no such method, so a misnamed part stops the build.
    /// </summary>
    private static UnityAction Handler(object target, string method) => (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), target, method);

    private static GameObject Solid(GameObject made, string layer, Vector3 size, bool trigger = false)
    {
        // With a null layer the object keeps its default layer, as the Flame, Zone and Victory
        // triggers do.
        if (layer != null)
            made.layer = LayerMask.NameToLayer(layer);
        BoxCollider box = made.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return made;
    }

    private static GameObject Ball(GameObject made, float radius)
    {
        // Every ball is a trigger, whatever the radius.
        SphereCollider sphere = made.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = true;
        return made;
    }

    /// <summary>
    /// The object's name, such as FlameSound or HelpSound, is what Status lists under heard.
    /// </summary>
    private static AudioSource Sound(string name, Transform parent) => Obj(name, parent, Vector3.zero).AddComponent<AudioSource>();

    /// <summary>
    /// Missing art: a blank placeholder sprite.
    /// </summary>
    private static Sprite Art(string name) => new Sprite { name = name };
}
