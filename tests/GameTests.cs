/*
 * Each test builds the ad objects and the game scene in its constructor. It then advances
 * Engine.Run and checks the enemy's animation codes, its navigation target, the player's health,
 * the camera and the game state. Most tests first run 0.1 s, five frames, so that every Awake and
 * Start has run and the static myScript fields point at this scene before scripts are called
 * directly.
 */
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    readonly EnemyControler enemy;
    readonly SetNavAgentDestination nav;

    public GameTests()
    {
        Scenes.Ads();
        enemy = Scenes.Game();
        nav = enemy.MyNavSet;
        enemy.Player_Offset = 0;
    }

    GameObject Player => GameManager.myScript.MyPlayerChild;

    // Puts the player 14 from the enemy, inside its alert distance, and runs until it fires.
    void RunUntilEnemyFires()
    {
        Engine.Run(0.1f);
        Player.transform.position = new Vector3(0, 0, 16);
        while (enemy.Get_EnemyAnim() != 50) Engine.Run(Engine.FrameTime);
    }

    [Fact]
    public void EnemyPatrolsItsPointsInTurnAndWraps()
    {
        // At the agent's 3.5 per second, covering the 5 needed to get within stoppingDistance of a
        // point 10 away takes about 1.43 s, which fits between the checks at 2.1 s and 3.7 s.
        Engine.Run(2.1f);
        Assert.Equal(1, enemy.Get_EnemyAnim());
        Assert.Same(enemy.MovePoints[0], nav.TargetPos);
        Engine.Run(1.6f);
        Assert.Equal(0, enemy.Get_EnemyAnim());
        Engine.Run(2);
        Assert.Same(enemy.MovePoints[1], nav.TargetPos);
        Engine.Run(5);
        Assert.Same(enemy.MovePoints[0], nav.TargetPos);
    }

    [Fact]
    public void EnemyWithoutPointsStays()
    {
        // Emptied before the first frame, so the enemy has no points from Start on.
        enemy.MovePoints = new GameObject[0];
        Engine.Run(3);
        Assert.Null(nav.TargetPos);
        Assert.Equal(new Vector3(0, 0, 30), enemy.transform.position);
    }

    [Fact]
    public void EnemySpotsThePlayerOnceAndRunsAtIt()
    {
        Engine.Run(0.1f);
        Player.transform.position = new Vector3(0, 0, 16);
        Engine.Run(0.1f);
        Assert.Equal(2, enemy.Get_EnemyAnim());
        Assert.Same(Player, nav.TargetPos);
        Engine.Run(2);
        Assert.Same(Player, nav.TargetPos);
        Assert.True(enemy.transform.position.z < 30);
    }

    [Fact]
    public void EnemyFiresBurstsThatHurtThePlayerAndShakeTheCamera()
    {
        RunUntilEnemyFires();
        Engine.Run(enemy.BulletDelay);
        int health = playercontroller.myScript.Health;
        // A range of 81 to 90 allows 10 to 19 damage so far.
        Assert.InRange(health, 81, 90);
        // ShakeCamera offsets x and y by up to 0.1 from the 1.6 rest position, and ResetCamera
        // restores it 0.1 s later, as the check below expects.
        Assert.NotEqual(new Vector3(0, 1.6f, 0), GameManager.myScript.MyCamera.transform.localPosition);
        Engine.Run(0.3f);
        Assert.Same(enemy.FireEmitter.transform, enemy.TempPart.transform.parent);
        Assert.Equal(enemy.FireEmitter.transform.position, enemy.TempPart.transform.position);
        Assert.True(SoundManager.myScript.Sound_Fire.isPlaying);
        Engine.Run(0.6f);
        Assert.Equal(51, enemy.Get_EnemyAnim());
        Assert.InRange(playercontroller.myScript.Health, health - 38, health - 20);
        Assert.Equal(new Vector3(0, 1.6f, 0), GameManager.myScript.MyCamera.transform.localPosition);
        Engine.Run(2);
        Assert.Equal(50, enemy.Get_EnemyAnim());
    }

    [Fact]
    public void PlayerAtZeroHealthFailsTheLevelAndFiringStops()
    {
        RunUntilEnemyFires();
        // 5 leaves room for exactly one more hit: with DamageRate 10, 5 - 10 = -5, which Damage
        // clamps to 0 and turns into LF.
        playercontroller.myScript.Health = 5;
        Engine.Run(5);
        Assert.Equal(0, playercontroller.myScript.Health);
        Assert.Equal(GameManager.GameStates.LF, GameManager.myScript.GameState);
        Assert.Equal(50, enemy.Get_EnemyAnim());
    }

    [Fact]
    public void PlayerFollowFireRunsAtThePlayerWhileAlive()
    {
        Engine.Run(0.1f);
        // Each pair sets the first code, calls PlayerFollowFire once and expects the second; all
        // three make the player the target.
        foreach (var (from, to) in new[] { (51, 56), (50, 55), (2, 55) })
        {
            enemy.Set_EnemyAnim(from);
            enemy.PlayerFollowFire();
            Assert.Equal(to, enemy.Get_EnemyAnim());
        }
        Assert.Same(Player, nav.TargetPos);
        // Cleared first, so the null check below shows that a dead enemy does not retarget the
        // player.
        nav.SetTarget(null);
        enemy.MyEnemyAi.Health = 0;
        enemy.PlayerFollowFire();
        Assert.Null(nav.TargetPos);
    }

    [Fact]
    public void LastEnemyKilledCompletesTheLevelOnceAndLeaves()
    {
        Engine.Run(0.1f);
        EnemyAI ai = enemy.MyEnemyAi;
        // 100 - 30 = 70; the 95 that follows would reach -25, but the test expects 0. CheckDead
        // reads true while health is above zero.
        ai.EnemyDamage(30);
        Assert.Equal(70, ai.Health);
        Assert.True(ai.CheckDead());
        ai.EnemyDamage(95);
        Assert.Equal(0, ai.Health);
        Assert.False(ai.CheckDead());
        Assert.Equal(GameManager.GameStates.LC, GameManager.myScript.GameState);
        // Check_EnemyCount finds no EnemyAI above zero health, sets LC and pays the LevelReward of
        // 1000 through Add_Coins.
        Assert.Equal(1000, MyAdsManager.myScript.Get_Coins());
        Assert.Equal(1, GameManager.myScript.TotalHeadShots);
        Assert.False(enemy.GetComponent<MapMarker>().isActive);
        Assert.Equal(100, enemy.Get_EnemyAnim());
        Assert.Null(enemy.EnemyGun.transform.parent);
        Assert.True(enemy.EnemyGun.GetComponent<BoxCollider>().enabled);
        Assert.NotNull(enemy.EnemyGun.GetComponent<Rigidbody>());
        Assert.False(nav.MyNavMeshAgent.enabled);
        ai.EnemyDamage(95);
        Assert.Equal(1, GameManager.myScript.TotalHeadShots);
        Assert.Equal(1000, MyAdsManager.myScript.Get_Coins());
        // The kill came at 0.1 s. The object is still listed at 4.9 s and gone by 5.1 s, so its
        // removal falls between 4.8 and 5.0 s after the kill, with Due's 0.001 slack absorbing
        // float error.
        Engine.Run(4.8f);
        Assert.Single(Object.FindObjectsOfType<EnemyAI>());
        Engine.Run(0.2f);
        Assert.Empty(Object.FindObjectsOfType<EnemyAI>());
    }

    [Fact]
    public void EnemyKilledWhileOthersLiveOrByABodyShotLeavesLevelAndHeadshotsAlone()
    {
        // A second live EnemyAI with 50 health makes Check_EnemyCount return before setting LC or
        // paying.
        new GameObject("Enemy2").AddComponent<EnemyAI>().Health = 50;
        Engine.Run(0.1f);
        enemy.MyEnemyAi.EnemyDamage(50);
        enemy.MyEnemyAi.EnemyDamage(50);
        Assert.Equal(GameManager.GameStates.InGame, GameManager.myScript.GameState);
        Assert.Equal(0, GameManager.myScript.TotalHeadShots);
    }

    [Fact]
    public void RewardedVideosDoubleTheRewardAndResumeTheGame()
    {
        Engine.Run(0.1f);
        MyAdsManager.myScript.VideoSucces_DoubleReward();
        Assert.Equal(1000, MyAdsManager.myScript.Get_Coins());
        // 100 - 150 = -50 is clamped to 0 and fails the level; ResumeGame then sets InGame and
        // health back to 100.
        playercontroller.myScript.Damage(150);
        Assert.Equal(GameManager.GameStates.LF, GameManager.myScript.GameState);
        MyAdsManager.myScript.VideoSucces_ResumeGame();
        Assert.Equal(GameManager.GameStates.InGame, GameManager.myScript.GameState);
        Assert.Equal(100, playercontroller.myScript.Health);
    }

    [Fact]
    public void TouchControlsAreMobileButInTheWindowsEditor()
    {
        UnityEngine.UI.Image joystick = Object.FindObjectsOfType<FPSControls>()[0].Joystick_Move.GetComponent<UnityEngine.UI.Image>();
        joystick.enabled = false;
        joystick.color = new Color(0.2f, 0.4f, 0.6f, 1);
        Engine.Run(0.1f);
        FPSControls controls = FPSControls.myScript;
        Assert.True(joystick.enabled);
        Assert.Equal(FPSControls.FPSControlsTypes.Mobile, controls.FPSControlsType);
        // Application.platform is static and shared by every test, so it is set back to Android
        // below.
        Application.platform = RuntimePlatform.WindowsEditor;
        controls.Check_ControlsType();
        Assert.Equal(FPSControls.FPSControlsTypes.PC, controls.FPSControlsType);
        // On the editor the joystick keeps its colour, but its alpha drops to 0.
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0), joystick.color);
        Application.platform = RuntimePlatform.Android;
        controls.Check_ControlsType();
        Assert.Equal(FPSControls.FPSControlsTypes.Mobile, controls.FPSControlsType);
    }

    [Fact]
    public void ButtonsToggleOrSetTheirFlags()
    {
        Engine.Run(0.1f);
        FPSControls c = FPSControls.myScript;
        c.BtnAct_Aim(); c.BtnAct_Crouch(); c.BtnAct_Jump();
        Assert.True(c.Is_Aim && c.Is_Crouch && c.Is_Jump);
        // A second tap clears Aim, Crouch and Jump, so these toggle, while the four below only set
        // their flags.
        c.BtnAct_Aim(); c.BtnAct_Crouch(); c.BtnAct_Jump();
        Assert.False(c.Is_Aim || c.Is_Crouch || c.Is_Jump);
        c.BtnAct_ThrowGrenade(); c.BtnAct_GunChangeR(); c.BtnAct_GunChangeL(); c.BtnAct_Reload();
        Assert.True(c.Is_ThrowGrenade && c.Is_GunChangeR && c.Is_GunChangeL && c.Is_Reload);
    }
}
