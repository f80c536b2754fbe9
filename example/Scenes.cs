// The host's part that Unity's scenes would be: the menu, the loading screen and the battle, built in code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Invector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code and feeds it input. Each builder makes inactive roots and wires their
/// fields, and Activate then wakes them; Click, Shoot and AnimationEvents drive Program's steps.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds the roots of the scene being built; Activate turns them on and empties the list for
    /// the next scene.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    public static void Register()
    {
        // Loading's bar loads the scene named "1", and that is the Battle builder registered here.
        Host.RegisterScene("menu", Menu);
        Host.RegisterScene("124", Loading);
        Host.RegisterScene("1", Battle);
    }

    // A scene's object, inactive until the builder has filled its fields, so that Awake sees them.
    static GameObject Root(string name, string tag = "Untagged", Vector3 position = default)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        // Scripts added while the root is inactive get no Awake yet; GameObject.Wake runs it once
        // Activate turns the root on, together with the root's active children.
        gameObject.SetActive(false);
        roots.Add(gameObject);
        return gameObject;
    }

    static GameObject Child(string name, GameObject parent, Vector3 localPosition = default, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = localPosition;
        gameObject.transform.localRotation = Quaternion.identity;
        gameObject.SetActive(active);
        return gameObject;
    }

    static void Activate()
    {
        // Roots turn on in the order they were created, so their scripts' Awake runs in that order
        // too.
        roots.ForEach(r => r.SetActive(true));
        roots.Clear();
    }

    // As Unity's serializer leaves no style, text, texture or clip of a script empty: blank placeholders named after their fields.
    static T Add<T>(GameObject gameObject) where T : Component
    {
        // Because the root is still inactive, the new component is not awoken here, so the fields
        // filled below and those set later by the builder are in place before its Awake.
        var component = gameObject.AddComponent<T>();
        // Only public instance fields of the five types below are filled, and each one is
        // overwritten, so an assignment the builder makes afterwards wins; an AudioClip[] field
        // named x gets the clips x0 to x4.
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(component, new GUIStyle());
            else if (field.FieldType == typeof(Texture2D))
                field.SetValue(component, new Texture2D(1, 1) { name = field.Name });
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(component, new AudioClip { name = field.Name });
            else if (field.FieldType == typeof(AudioClip[]))
                field.SetValue(component, Enumerable.Range(0, 5).Select(i => new AudioClip { name = field.Name + i }).ToArray());
            else if (field.FieldType == typeof(Text))
                field.SetValue(component, Child(field.Name, gameObject).AddComponent<Text>());
        }
        return component;
    }

    static GUIStyle[] Styles(int count) => Enumerable.Range(0, count).Select(i => new GUIStyle()).ToArray();

    public static void Menu()
    {
        // Tagged MainCamera so that Camera.main finds it; store sends its Click message there, and
        // GameManager1 answers it.
        var camera = Root("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        Add<GameManager1>(camera).music = Child("Music", camera).AddComponent<AudioSource>();
        Root("Ads", "Admob").AddComponent<AdService>();

        var menuObject = Root("Menu");
        var menu = Add<main_menu>(menuObject);
        menu.skin = new GUISkin { customStyles = Styles(18) };
        // These rectangles are in a 1280 by 800 layout: store's OnGUI scales that layout to the
        // screen, and GUI.Button maps each click back through the inverse matrix.
        menu.bgR = new Rect(0, 0, 1280, 800);
        menu.titleR = new Rect(340, 40, 600, 200);
        menu.play_btnR = new Rect(90, 560, 200, 100);
        menu.settings_btnR = new Rect(310, 560, 200, 100);
        menu.rate_us_btnR = new Rect(530, 560, 200, 100);
        menu.share_btnR = new Rect(750, 560, 200, 100);
        menu.more_games_btnR = new Rect(970, 560, 200, 100);
        menu.store_btnR = new Rect(1160, 20, 100, 100);
        menu.close_btnR = new Rect(20, 20, 100, 100);
        menu.quit_bgR = new Rect(290, 150, 700, 500);
        menu.quit_more_games_btnR = new Rect(390, 420, 200, 80);
        menu.quit_rate_us_btnR = new Rect(690, 420, 200, 80);
        menu.yes_btnR = new Rect(390, 520, 200, 80);
        menu.no_btnR = new Rect(690, 520, 200, 80);
        menu.hot_games_btn = Styles(3);
        menu.hot_games_btnR = Enumerable.Range(0, 3).Select(i => new Rect(390 + i * 170, 230, 150, 150)).ToArray();
        menu.mission_selection_btn = Styles(2);
        menu.mission_selection_btnR = new[] { new Rect(240, 250, 350, 300), new Rect(690, 250, 350, 300) };
        menu.mission_selection_labelR = new Rect(440, 60, 400, 120);
        menu.level_selection_titleR = new Rect(440, 40, 400, 120);
        // Index i sits in column (i + 4) % 5 and row (i + 4) / 5 - 1; for example, i = 1 gives
        // (165, 200), i = 6 gives (165, 390), i = 15 gives (965, 580), and i = 0 gives (965, 10),
        // above the grid.
        menu.level_btnR = Enumerable.Range(0, 16).Select(i => new Rect(165 + (i + 4) % 5 * 200, 200 + (i + 4) / 5 * 190 - 190, 150, 150)).ToArray();
        menu.back_btnR = new Rect(20, 20, 100, 100);
        menu.settings_bgR = new Rect(290, 150, 700, 500);
        menu.soundR = new Rect(390, 300, 200, 200);
        menu.music_btnR = new Rect(690, 300, 200, 200);
        menu.settings_backR = new Rect(20, 20, 100, 100);
        // This must be on the menu's own object, because store's play button calls
        // GetComponent<main_menu>().
        var shop = Add<store>(menuObject);
        shop.back_btnR = new Rect(20, 20, 100, 100);
        shop.play_btnR = new Rect(540, 600, 200, 100);

        var policy = Root("Policy");
        policy.AddComponent<AudioSource>();
        Add<MyPopup>(policy).setPopUp("Privacy policy", "Agree to play.", "Agree", "PolicyYes");
        Activate();
    }

    public static void Loading()
    {
        var canvas = Root("Canvas");
        var bar = canvas.AddComponent<LoadingBar1>();
        bar.ContinueBtn = Child("Continue", canvas);
        bar.ProgressBarPanel = Child("ProgressBar", canvas, active: false);
        bar.loadingSlider = Child("Fill", bar.ProgressBarPanel).AddComponent<Image>();
        // This must match a name registered in Register, here the battle's.
        bar.SceneName = "1";
        Activate();
    }

    public static void Battle()
    {
        var camera = Root("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();

        // The player starts 40 units behind level 1's base at the origin; its box is 2 high and
        // centred 1 up, so it spans y from 0 to 2.
        var player = Root("Player", position: new Vector3(0, 0, -40));
        var playerBox = player.AddComponent<BoxCollider>();
        playerBox.size = new Vector3(1, 2, 1);
        playerBox.center = new Vector3(0, 1, 0);
        player.AddComponent<PlayerHits>();
        Child("PlayerPlayerBody", player, new Vector3(0, 1.2f, 0));

        // Level n's base stands at x = 200 (n - 1); the soldiers guard level 1's.
        var bases = Enumerable.Range(0, 30).Select(i => Root("Base" + (i + 1), position: new Vector3(i * 200, 0, 0))).ToArray();
        var universal = Root("UniversalController");
        var controller = universal.AddComponent<UniversalController>();
        // UniversalController.Instance finds this component in the scene, so the placement, sound
        // and heli set here are the ones it returns.
        controller.enemy_placement = universal.AddComponent<EnemyPlacement>();
        controller.enemy_placement.enemy_bases = bases;
        universal.AddComponent<AudioSource>();
        controller.enemy_sound = Add<EnemySound>(universal);
        // The tween's from equals the heli's starting position, so enabling the tween begins the 5
        // s descent to (0, 10, -20) without a jump.
        controller.VIP_heli = Root("VIP_Heli", position: new Vector3(0, 30, -80));
        var tween = controller.VIP_heli.AddComponent<TweenPosition>();
        tween.from = new Vector3(0, 30, -80);
        tween.to = new Vector3(0, 10, -20);
        tween.duration = 5;
        tween.enabled = false;

        // Program walks the player forward until this finder is no longer found.
        Add<FindbaseSample>(Child("BaseFinder", player));
        var tankFinder = Child("TankFinder", player).AddComponent<FindTank>();
        tankFinder.arrow = Child("Arrow", player, new Vector3(0, 2, 0));
        tankFinder.enemy_base = bases[0];
        tankFinder.tank = Root("Tank", position: new Vector3(-20, 0, -30));
        tankFinder.enableTank_btn = Root("TankButton");

        var bullet = Root("Bullet");
        bullet.AddComponent<Bullet>();
        bullet.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
        bullet.AddComponent<Rigidbody>();
        // The soldiers get this template as their Bullet, and Shoot copies it with Instantiate.
        Host.KeepOutOfScene(bullet);
        for (int type = 0; type < 5; type++)
        {
            // Types 0 to 4 stand at x = -6, -3, 0, 3 and 6 on the base's line z = 0, and each uses
            // its own type number as its destination.
            Soldier(type, type, new Vector3(type * 3 - 6, 0, 0), bullet);
        }

        var civil = Root("Civil", position: new Vector3(15, 0, -10));
        Root("CivilAimer", position: new Vector3(12, 0, -2)).AddComponent<EnemyPointingCivil>().civil = civil;

        var bag = Root("PunchingBag", position: new Vector3(-10, 0, -20));
        bag.AddComponent<vCharacter>().currentHealth = 30;
        bag.AddComponent<Rigidbody>();
        var punchingBag = bag.AddComponent<vPunchingBag>();
        punchingBag.joint = bag.AddComponent<SpringJoint>();
        // The joint hangs the bag from a hook 4 units above it, and Program reads a non-null
        // connectedBody as the bag still hanging.
        punchingBag.joint.connectedBody = Root("BagHook", position: new Vector3(-10, 4, -20)).AddComponent<Rigidbody>();
        punchingBag.blocker = Root("BagBlocker", position: new Vector3(-10, 0, -19));
        Activate();
    }

    // A soldier facing the player's side of the base; type 0 patrols, destinations 1 to 3 have a cover point 6 units ahead.
    static void Soldier(int type, int destination, Vector3 position, GameObject bullet)
    {
        var soldier = Root("Soldier" + type, "Enemy", position);
        // Turned 180 degrees about y so that it faces -z, toward the player's start at z = -40.
        soldier.transform.rotation = Quaternion.Euler(0, 180, 0);
        soldier.AddComponent<Animator>();
        soldier.AddComponent<NavMeshAgent>();
        var box = soldier.AddComponent<BoxCollider>();
        box.size = new Vector3(0.6f, 1.4f, 0.6f);
        box.center = new Vector3(0, 0.8f, 0);
        soldier.AddComponent<AudioSource>();
        var enemy = Add<Enemy_Controller>(soldier);
        soldier.AddComponent<EnemyHealth>();
        enemy.EnemyType = type;
        enemy.EnemyDestination = destination;
        enemy.PatrolingEnemy = type == 0;
        enemy.Bullet = bullet;
        // Five inactive weapon children, indexed by weapon number; each gets a Nosel 1.2 up and
        // 0.6 ahead, holding a Flash tagged Enemy_MuzzleFlash.
        enemy.EnemyWeapon = Enumerable.Range(0, 5).Select(i => Child("Weapon" + i, soldier, active: false)).ToArray();
        foreach (var weapon in enemy.EnemyWeapon)
        {
            Child("Flash", Child("Nosel", weapon, new Vector3(0, 1.2f, 0.6f))).tag = "Enemy_MuzzleFlash";
        }
        // Only type 1 gets a pistol flash, the one under its weapon 1; every other type gets null.
        enemy.PistolMuzzleFlash = type == 1 ? enemy.EnemyWeapon[1].transform.Find("Nosel").Find("Flash").gameObject : null;
        enemy.DestroyedBody = Child("Model", soldier);
        enemy.DeadBody = Child("DeadBody", soldier, active: false);
        enemy.DeadBody_Weapon = Enumerable.Range(0, 5).Select(i => Child("DeadWeapon" + i, enemy.DeadBody, active: false)).ToArray();
        // Passing RectTransform makes the constructor give this object one in place of a plain
        // Transform; Program reads its localScale.x as the life bar.
        enemy.EnemyLife = new GameObject("LifeBar", typeof(RectTransform));
        enemy.EnemyLife.transform.parent = soldier.transform;
        var body = Child("Body", soldier);
        // The body's box, 0.8 by 1.8 by 0.8, is larger than the soldier's own 0.6 by 1.4 by 0.6,
        // and its EnemyBodyCollision points back to the soldier.
        body.tag = "EnemyBody";
        var bodyBox = body.AddComponent<BoxCollider>();
        bodyBox.size = new Vector3(0.8f, 1.8f, 0.8f);
        bodyBox.center = new Vector3(0, 0.9f, 0);
        body.AddComponent<EnemyBodyCollision>().Enemy = soldier;
        // Soldiers with destinations 1 to 3 get a cover point 6 units toward the player; for
        // example, type 2 at (0, 0, 0) gets Cover2 at (0, 0, -6).
        if (destination >= 1 && destination <= 3)
        {
            enemy.Des_Pos = Root("Cover" + type, position: position + new Vector3(0, 0, -6));
        }
    }

    // The host's part that the attack clips would be: their animation events fire once from each attacking soldier.
    public static void AnimationEvents()
    {
        // Only soldiers that are found (active ones) fire, and only those whose Attack is set.
        foreach (var soldier in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            var animator = soldier.GetComponent<Animator>();
            // A Weapons value of 1 selects the pistol events; any other value, including an unset
            // 0, selects the rifle's.
            string weapon = animator.GetInteger("Weapons") == 1 ? "Pistol" : "Rifle";
            if (animator.GetBool("Attack"))
            {
                // Call and Stop are sent back to back, so the flash goes on and off within one
                // step; a message that nothing receives logs an error.
                soldier.SendMessage("Call_Player_" + weapon + "_Muzzle");
                soldier.SendMessage("Stop_Player_" + weapon + "_Muzzle");
            }
        }
    }

    // The player's own gun is not among these scripts: the host fires a player bullet from the soldiers' bullet prefab.
    public static void Shoot(GameObject prefab, Vector3 from, Vector3 at, float damage)
    {
        var bullet = (GameObject)Object.Instantiate(prefab, from, Quaternion.identity);
        // Only the copy is retagged PlayerBullet; the template keeps its own tag.
        bullet.tag = "PlayerBullet";
        bullet.GetComponent<Bullet>().BulletDamage = damage;
        bullet.transform.LookAt(at);
    }

    public static void Click(Rect rect)
    {
        // Clicks the rectangle's centre: for example, play_btnR (90, 560, 200, 100) gives (190,
        // 610); the frame run afterwards lets OnGUI take the click.
        Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
        Host.RunFrames(1);
    }
}
