// The game's five scenes (build index 0..4: zero, one, two, three, four), built in code as the
// engine would load them: the objects, components, tags, names and field values the scripts look
// up. Levels are short: each ends 600 units past the start.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// A name's index here is its build index; Application.loadedLevelName reads this array through
    /// Host.SceneNames.
    /// </summary>
    public static readonly string[] Names = { "zero", "one", "two", "three", "four" };
    public const float StartZ = -3037.934f;
    /// <summary>
    /// The end marker is at z -2437.934.
    /// </summary>
    public const float EndZ = StartZ + 600;

    /// <summary>
    /// Rebuilt on every Build, and Add gives it to any field named "exploddddd", so it must exist
    /// before the first Add of a build.
    /// </summary>
    static GameObject explosion;

    /// <summary>
    /// Must run before Host.LoadLevel, which calls SceneBuilder.
    /// </summary>
    public static void Register()
    {
        Host.SceneNames = Names;
        Host.SceneBuilder = Build;
    }

    /// <summary>
    /// Host.LoadLevel clears the objects and then calls this. Every level gets Justin, the cameras,
    /// the sound holders and the service objects. Only the ground name and the obstacles and coins
    /// depend on the level number.
    /// </summary>
    public static void Build(int level)
    {
        // The prefab stays inactive; its clones are active.
        explosion = Make("Explosion", 0, 0, 0);
        explosion.SetActive(false);

        // Justin starts at StartZ; the launcher and missile sit 0.2 ahead and 0.3 to the side of
        // him.
        GameObject justin = Make("Justin", -8.28f, 1, StartZ);
        justin.tag = "justin";
        // Kept so the analytics component made below can be handed to it.
        RunnerScript runner = Add<RunnerScript>(justin);
        justin.AddComponent<Rigidbody>();
        Box(justin, 1, 2, 1);
        justin.AddComponent<Animation>();
        justin.AddComponent<AudioSource>();
        // The launcher and its missile sit inside Justin's box, so whatever meets them meets him.
        GameObject launcher = Make("RocketLauncher", -7.98f, 1.5f, StartZ + 0.2f, justin);
        Add<FireScript>(launcher);
        GameObject missile = Make("Missile", -7.98f, 1.5f, StartZ + 0.2f, launcher);
        Add<RocketCollider>(missile);
        Box(missile, 0.3f, 0.3f, 0.3f);
        Make("MissileSmoke", -7.98f, 1.5f, StartZ, missile).SetActive(false);

        // Parented to Justin, and, like FallCamera, its camera starts disabled; only
        // RevolvingCamera's camera is on at start.
        GameObject follow = Make("FollowCamera", -8.28f, 3, StartZ - 6, justin);
        follow.AddComponent<Camera>().enabled = false;
        follow.AddComponent<AudioSource>();
        Make("FallCamera", -8.28f, 3, StartZ - 6).AddComponent<Camera>().enabled = false;
        GameObject revolving = Make("RevolvingCamera", -8.374186f, 0.4765716f, -3032.545f);
        revolving.AddComponent<Camera>();
        Add<RotatingCameraScript>(revolving);
        Add<MainMenuRotatingTouchScript>(revolving);
        foreach (string name in new[] { "ButtonSoundEmpty", "CashRegisterSoundEmpty", "FxEmpty", "CoinSoundEmpty" })
            Make(name, 0, 0, 0).AddComponent<AudioSource>();
        Add<Purchaser>(Make("Purchaser", 0, 0, 0));
        Add<AdObject>(Make("AdObject", 0, 0, 0));
        runner.googleAnalytics = Add<GoogleAnalyticsV3>(Make("GoogleAnalytics", 0, 0, 0));
        Add<Globals>(Make("Globals", 0, 0, 0));

        // Level 0 gets a "Plane" with PlaneEventScript; every other level gets a "Road" with no
        // script.
        GameObject ground = Make(level == 0 ? "Plane" : "Road", 0, -0.5f, StartZ + 300);
        Box(ground, 60, 1, 1400);
        if (level == 0)
            Add<PlaneEventScript>(ground);
        // Placed at EndZ, 600 past Justin's start.
        Make("LevelEndEmptyObject", 0, 0, EndZ);

        if (level == 1 || level == 2)
        {
            // Groups every 50 units to past the end, so showHideCoins always finds the next two.
            for (int i = 1; i <= 16; i++)
                CoinGroup("CointGroupEmpty" + i, -8.28f, StartZ + 50 * i, false);
        }
        if (level == 1)
        {
            // Level 1 containers get no containerScript and differ only by tag, "containerblocker"
            // or "containerblockerwall".
            Container("containerblocker", -8.28f, StartZ + 125, false);
            Container("containerblockerwall", -4.5f, StartZ + 225, false);
            Container("containerblocker", -8.28f, StartZ + 325, false);
            // Overhead: passed under on foot, met in a jump.
            Box(Make("overheadBoardIslamabad", -8.5f, 4.5f, StartZ + 450), 12, 1, 2);
        }
        if (level == 2)
        {
            // Three trucks at different x, 100 apart along z.
            Truck(-8, StartZ + 150);
            Truck(-12, StartZ + 250);
            Truck(-6, StartZ + 350);
        }
        if (level == 3)
        {
            // Unlike level 1, these containers get containerScript.
            Container("containerblocker", -8.28f, StartZ + 100, true);
            Container("containerblocker", 2, StartZ + 150, true);
            Container("containerblocker", 10, StartZ + 200, true);
            Container("containerblocker", -4, StartZ + 250, true);
        }
        if (level == 4)
        {
            Container("containerblocker", -8.28f, StartZ + 100, true);
            Container("containerblocker", -12, StartZ + 160, true);
            Container("containerblocker", -5, StartZ + 220, true);
            Truck(6, StartZ + 150);
            Truck(12, StartZ + 260);
        }
        if (level == 3 || level == 4)
        {
            // Three groups at StartZ+50, +100 and +150, tagged "coinGroup" with coinGroupScript,
            // and their coins start active.
            for (int i = 1; i <= 3; i++)
            {
                GameObject group = CoinGroup("CoinGroup" + i, -8.28f, StartZ + 50 * i, true);
                group.tag = "coinGroup";
                Add<coinGroupScript>(group);
            }
        }
    }

    /// <summary>
    /// The parent is set before the position, and every call passes world coordinates: the
    /// launcher's x of -7.98 is 0.3 from Justin's -8.28.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Coins pass trigger true; every other box is solid.
    /// </summary>
    static void Box(GameObject g, float x, float y, float z, bool trigger = false)
    {
        Collider c = g.AddComponent<Collider>();
        c.size = new Vector3(x, y, z);
        c.isTrigger = trigger;
    }

    // Texture and AudioClip fields get blank placeholders named after the field; explosion fields
    // get the prefab.
    static T Add<T>(GameObject g) where T : Component
    {
        T script = g.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(Texture))
                field.SetValue(script, new Texture { name = field.Name });
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
            else if (field.Name == "exploddddd")
                field.SetValue(script, explosion);
        }
        return script;
    }

    static GameObject CoinGroup(string name, float x, float z, bool coinsActive)
    {
        // The group sits at y 0, and its three coins sit at y 1 and z, z+3 and z+6.
        GameObject group = Make(name, x, 0, z);
        for (int i = 0; i < 3; i++)
        {
            GameObject coin = Make("Coin", x, 1, z + 3 * i, group);
            Add<coinsScript>(coin);
            Box(coin, 1, 1, 1, true);
            coin.AddComponent<Renderer>();
            // An inactive coin is not active in the hierarchy, so Host runs none of its scripts
            // until it is activated.
            coin.SetActive(coinsActive);
        }
        return group;
    }

    static void Container(string tag, float x, float z, bool recycled)
    {
        GameObject container = Make("Container", x, 1.5f, z);
        container.tag = tag;
        Box(container, 3, 3, 6);
        if (recycled)
            Add<containerScript>(container);
    }

    // Trucks drive on the road without gravity, just clear of it.
    static void Truck(float x, float z)
    {
        // With a box 3 high and gravity off, the truck stays at this height.
        GameObject truck = Make("Truck", x, 1.51f, z);
        truck.tag = "truck";
        Add<truckScript>(truck);
        truck.AddComponent<Rigidbody>().useGravity = false;
        Box(truck, 2.5f, 3, 8);
        truck.AddComponent<AudioSource>();
    }
}
