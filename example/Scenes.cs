/*
 * Builds the menu and game scenes from code. Each GameObject joins the engine's scene list as it
 * is constructed. Public fields are filled right after AddComponent and before any Engine.Run, so
 * each Awake and Start sees them. Ads is called once per scene next to Menu or Game, and Game
 * returns the enemy's controller so callers can drive and watch it.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The scenes built from code, as the game's scene files would hold them. Fields are set before
/// the first frame, so Awake and Start see them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The new object joins the scene at construction and holds just this one component.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        // A null parent keeps the child at root, so its local position is also its world position.
        child.transform.parent = parent?.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>The ad and purchase objects that each scene holds.</summary>
    public static void Ads()
    {
        AdsManager ads = Add<AdsManager>("AdsManager");
        foreach (string id in new[] { "no_ads", "all_levels", "all_guns" })
            ads.productIds.Add(new AdsManager.Product { id = id });
        ads.rateLevels.Add(3);
        ads.shareLevels.Add(5);
        ads.levelCompleteAdDelay = 2;
        ads.levelFailAdDelay = 1;
        Add<MyAdsManager>("MyAdsManager");
        AdCalls calls = Add<AdCalls>("AdCalls");
        calls.InAppTexts = new[] { Add<Text>("Price0"), Add<Text>("Price1"), Add<Text>("Price2") };
        calls.SignInImage = Add<Image>("SignInIcon");
        calls.GPSignSprites = new[] { new Sprite { name = "SignedIn" }, new Sprite { name = "SignedOut" } };
    }

    public static void Menu()
    {
        Add<MenuManager>("MenuManager").CashText = Add<Text>("MenuCash");
        Add<AchievementUnlockHandler>("Achievements");
        Add<UpgradeManager>("UpgradeManager");
    }

    /// <summary>The game scene: a player at the origin, one enemy 30 ahead patrolling two points.</summary>
    public static EnemyControler Game()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        // With the gun's box disabled below, this 1×2×1 box is the only collider Physics.Raycast
        // can hit at start.
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        player.AddComponent<playercontroller>();
        player.AddComponent<FPSControls>().Joystick_Move = Add<Image>("Joystick").gameObject;

        GameManager game = Add<GameManager>("GameManager");
        game.MyPlayerChild = player;
        // GameManager.Start keeps this 1.6 offset as the camera's rest position, which ResetCamera
        // returns to after each shake.
        game.MyCamera = Child(player, "Camera", new Vector3(0, 1.6f, 0));
        game.CashText = Add<Text>("GameCash");
        game.LevelReward = 1000;
        Add<SoundManager>("SoundManager").Sound_Fire = Add<AudioSource>("FireSound");

        GameObject enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(0, 0, 30);
        EnemyAI ai = enemy.AddComponent<EnemyAI>();
        ai.Health = 100;
        EnemyControler ctrl = enemy.AddComponent<EnemyControler>();
        ctrl.MyNavSet = enemy.AddComponent<SetNavAgentDestination>();
        ctrl.MyNavSet.MyNavMeshAgent = enemy.AddComponent<NavMeshAgent>();
        // The agent stops moving within 5 of its target, and SetNavAgentDestination reports the
        // target reached at that same distance.
        ctrl.MyNavSet.MyNavMeshAgent.stoppingDistance = 5;
        enemy.AddComponent<MapMarker>();
        ctrl.MyAnimator = enemy.AddComponent<Animator>();
        ctrl.AnimString = "State";
        ctrl.MyEnemyAi = ai;
        ai.MyEnemyCtrl = ctrl;
        // Both points lie on the enemy's line z = 30, 10 to either side, and have no parent.
        ctrl.MovePoints = new[] { Child(null, "Point0", new Vector3(10, 0, 30)), Child(null, "Point1", new Vector3(-10, 0, 30)) };
        ctrl.EnemyGun = Child(enemy, "Gun", new Vector3(0.3f, 1, 0.5f));
        // Raycast skips disabled boxes, so the carried gun cannot be hit; the tests expect this
        // box enabled once the enemy dies.
        ctrl.EnemyGun.AddComponent<BoxCollider>().enabled = false;
        ctrl.RayPoint = Child(enemy, "RayPoint", new Vector3(0, 0.5f, 0));
        // Nested in the gun, so its world position starts at (0, 0, 30) + (0.3, 1, 0.5) + (0, 0,
        // 0.5) = (0.3, 1, 31).
        ctrl.FireEmitter = Child(ctrl.EnemyGun, "FireEmitter", new Vector3(0, 0, 0.5f));
        ctrl.FirePart = new GameObject("MuzzleFlash");
        ctrl.Player_Offset = 0.2f;
        ctrl.DamageRate = 10;
        ctrl.BulletDelay = 0.3f;
        // The player starts 30 away, outside this range, and the example and tests bring it to
        // about 14 to trigger the enemy.
        ctrl.EnemyAlertDist = 15;
        return ctrl;
    }
}
