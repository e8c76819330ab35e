using EnemyAI;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>
/// The parts stage ("Basement") started and played as the player does.
/// </summary>
public abstract class PartsStageTest : GameTest
{
    protected static void Begin()
    {
        Start("Basement");
        Click("BeginButton");
    }

    protected static float PlayerHealth
    {
        get { return Find("Player").GetComponent<SimplePlayerHealth>().PHealth(); }
    }

    /// <summary>One swing of the player's sword (its animation events) that meets the enemy.</summary>
    protected static void Swing(string enemy, bool jump = false)
    {
        GameObject player = Find("Player");
        if (jump)
        {
            Host.SendEvent(player, "JumpAttack");
        }
        Host.SendEvent(player, "BoxOn");
        Touch("SwordTrail", enemy);
        Host.SendEvent(player, "BoxOff");
    }

    // Enemy swords hit the player for 16 at most every 0.2 s; 50 health lasts four hits.
    protected static void KillPlayer()
    {
        for (int i = 0; i < 4; i++)
        {
            Touch("Player", "BSword1");
            Wait(0.25f);
        }
    }
}

/// <summary>
/// The day's countdown, parts and potions, the status panel on to the career race, and death to
/// game over.
/// </summary>
public class PartsStageTests : PartsStageTest
{
    [Fact]
    public void DayRunsOutToTheStatusPanelWhichLeadsToACareerRace()
    {
        Random.InitState(0);
        // Leave the stage once through its time-attack button, so the mode flags start at time attack.
        Start("Basement");
        Click("SelectButton");
        Assert.Equal("Select", Host.SceneName);
        Assert.Equal(0, ModeSelect.getA());

        Start("Basement");
        Assert.False(Find("Player").activeSelf);
        Assert.Null(Shown("CountdownText"));
        Click("BeginButton");
        Assert.True(Find("Player").activeSelf);
        Assert.False(Find("SelectWindow").activeSelf);
        Assert.Equal(2, Played("buttonSound"));

        // One beep a second; the display rounds the remaining time up.
        Wait(1.5f);
        Assert.Equal(1, Played("beep"));
        Assert.Equal("01:29", Shown("CountdownText"));
        Wait(9f);
        Assert.Equal(10, Played("beep"));
        Assert.Equal("01:20", Shown("CountdownText"));

        // A part raises its multiplier by 0.5 to 3 and is taken away.
        float before = GameManager2.add1;
        Touch("Player", "CP1");
        Assert.InRange(GameManager2.add1 - before, 0.5f, 3f);
        Assert.Null(Find("Parts1"));
        Assert.Equal(1, Played("getPartsSound"));

        Wait(79f);
        Assert.Null(Shown("Status1Text"));
        Assert.Equal(0, Played("beepEndSound"));
        Wait(1f);
        Assert.Equal(1, Played("beepEndSound"));
        Assert.Equal(1, Played("openStatusSound"));
        Assert.False(Find("Player").activeSelf);
        Assert.Equal("x" + GameManager2.add1.ToString("f1"), Shown("Status1Text"));
        Assert.Equal("x" + GameManager2.add4.ToString("f1"), Shown("Status4Text"));

        Click("StatusButton");
        Wait(1.8f);
        Assert.Equal("Basement", Host.SceneName);
        Wait(0.3f);
        Assert.Equal("CareerMode", Host.SceneName);
        Assert.Equal(1, ModeSelect.getA());
        Assert.Equal(0, ModeSelect.getB());
    }

    [Fact]
    public void EachPartRaisesOnlyItsOwnMultiplierAndPickupsPauseForAMoment()
    {
        Random.InitState(0);
        Begin();
        float[] before = { GameManager2.add1, GameManager2.add2, GameManager2.add3, GameManager2.add4 };
        Touch("Player", "CP2");
        // Within 0.6 s of a pickup the next part stays where it is.
        Touch("Player", "CP3");
        Assert.NotNull(Find("Parts3"));
        Assert.Equal(before[2], GameManager2.add3);
        Wait(0.6f);
        Touch("Player", "CP3");
        Wait(0.6f);
        Touch("Player", "CP4");
        Assert.Null(Find("Parts3"));
        Assert.Equal(before[0], GameManager2.add1);
        Assert.InRange(GameManager2.add2 - before[1], 0.5f, 3f);
        Assert.InRange(GameManager2.add3 - before[2], 0.5f, 3f);
        Assert.InRange(GameManager2.add4 - before[3], 0.5f, 3f);
    }

    [Fact]
    public void SwordsHurtOnceInAMomentAndPotionsHealWithoutOverhealing()
    {
        // With this seed the enemy drops a potion.
        Random.InitState(1);
        Begin();
        Assert.Equal(50f, PlayerHealth);
        // At full health a potion heals nothing.
        Touch("Player", "Crystal");
        Assert.Equal(50f, PlayerHealth);
        Assert.True(Find("HealEffect").activeSelf);
        Assert.Equal(1, Played("getPotionSound"));
        Wait(1.4f);
        Assert.False(Find("HealEffect").activeSelf);

        // An enemy leaves a potion behind: it heals 5.
        for (int i = 0; i < 5; i++)
        {
            Swing("Enemy1");
        }
        Wait(2f);
        Assert.NotNull(Find("Potion(Clone)"));
        Touch("Player", "BSword3");
        Touch("Player", "BSword2");
        Assert.Equal(34f, PlayerHealth);
        Assert.Equal(1, Played("damageSound"));
        Wait(0.2f);
        Touch("Player", "BSword2");
        Assert.Equal(18f, PlayerHealth);

        Touch("Player", "PotionCrystal");
        Assert.Equal(23f, PlayerHealth);
        Assert.Equal(2, Played("getPotionSound"));
    }

    [Fact]
    public void DeathEndsInGameOverWhereRetryRestartsTheStageAndQuitEndsTheGame()
    {
        Begin();
        KillPlayer();
        Assert.True(PlayerHealth <= 0f);
        Assert.Null(Shown("GameOverText"));
        Wait(3f);
        Assert.Equal("GAME OVER", Shown("GameOverText"));
        Assert.False(Find("Player").activeSelf);
        Assert.True(Find("Player").GetComponent<Animator>().GetBool("Death"));

        // Only the first choice counts.
        Key("Joystick1Button2");
        Key("Joystick1Button3");
        Assert.True(Find("RetryText").GetComponent<Animator>().GetBool("Select"));
        Assert.False(Find("QuitText").GetComponent<Animator>().GetBool("Select"));
        Wait(4.8f);
        Assert.NotNull(Shown("GameOverText"));
        Wait(0.3f);
        Assert.False(Host.QuitRequested);
        Assert.Null(Shown("GameOverText"));
        Assert.True(Find("SelectWindow").activeSelf);
        Assert.False(Find("Player").activeSelf);

        Click("BeginButton");
        KillPlayer();
        Wait(3f);
        Key("Joystick1Button3");
        Wait(5.1f);
        Assert.True(Host.QuitRequested);
    }
}


/// <summary>
/// The player on foot: walking and running by the sticks, the sword swing, the dodges.
/// </summary>
public class PartsStagePlayerTests : PartsStageTest
{
    [Fact]
    public void SticksWalkAndRunThePlayerAwayFromTheCamera()
    {
        Begin();
        GameObject player = Find("Player");
        Animator anim = player.GetComponent<Animator>();
        Host.SetAxis("Vertical3", 1f);
        Wait(1f);
        Assert.InRange(player.transform.position.z, 4.8f, 5.1f);
        Assert.InRange(player.transform.position.x, -0.01f, 0.01f);
        Assert.Equal(1f, anim.GetFloat("Direction_Y"));
        Assert.Equal("PlayerBehind", anim.runtimeAnimatorController.name);

        // Trigger held: a run, slower here without root motion.
        Host.SetAxis("L_R_Trigger", 1f);
        Wait(1f);
        Assert.True(anim.GetBool("Run"));
        Assert.InRange(player.transform.position.z, 6.2f, 6.6f);

        Host.SetAxis("L_R_Trigger", 0f);
        Host.SetAxis("Vertical3", 0f);
        Wait(0.5f);
        Assert.False(anim.GetBool("Run"));
        Assert.Equal(0f, anim.GetFloat("Direction_Y"));
        Assert.InRange(player.transform.position.z, 6.2f, 6.6f);

        // Off a ledge the fall speeds up (5 down in 0.7 s) while the walk goes on at its speed.
        player.transform.position = Vector3.up * 5f;
        Host.SetAxis("Vertical3", 1f);
        Wait(0.8f);
        Assert.Equal(0f, player.transform.position.y);
        Assert.InRange(player.transform.position.z, 3.9f, 4.1f);

        // PlayerController2 walks at the same speed, locked on too.
        Scenes.PlayerControllerNumber = 2;
        Begin();
        player = Find("Player");
        Host.SetAxis("Vertical", 1f);
        Wait(1f);
        Assert.InRange(player.transform.position.z, 4.8f, 5.1f);
        Host.SetAxis("Vertical", 0f);
        Key("Joystick1Button9");
        Host.SetAxis("Horizontal", 1f);
        Wait(0.5f);
        Assert.InRange(Vector3.Distance(player.transform.position, Vector3.forward * 5f), 2.3f, 2.6f);
    }

    [Fact]
    public void AttackSwingsTheSwordWhoseEdgeIsOnlyLiveBetweenBoxOnAndBoxOff()
    {
        Begin();
        GameObject player = Find("Player");
        GameObject sword = Find("Sword");
        // Idle, stamina stays full.
        Wait(2.5f);
        Assert.Equal(100f, player.GetComponent<PlayerAction>().StaminaPass());
        Assert.False(Find("SwordObject").activeSelf);
        Key("Joystick1Button0");
        Assert.True(player.GetComponent<Animator>().GetBool("Attack"));
        Assert.True(Find("SwordObject").activeSelf);

        Host.SendEvent(player, "SwordP");
        Assert.Equal(1, Played("battleVoice"));
        Assert.Equal(1, Played("swordSwingSound"));
        Host.SendEvent(player, "BoxOn");
        Assert.True(sword.GetComponent<BoxCollider>().enabled);
        Assert.True(sword.GetComponent<Tiny.Trail>().enabled);
        Assert.True(Find("SwordTrail").GetComponent<BoxCollider>().enabled);
        Host.SendEvent(player, "BoxOff");
        Assert.False(sword.GetComponent<BoxCollider>().enabled);
        Assert.False(sword.GetComponent<Tiny.Trail>().enabled);
        Assert.False(Find("SwordTrail").GetComponent<BoxCollider>().enabled);

        Host.SendEvent(player, "AttackDelay");
        Host.Frame();
        Assert.False(Find("SwordObject").activeSelf);
    }

    [Fact]
    public void DodgesGoTheWayTheStickPointsCutTheSwingAndLetNoHitThrough()
    {
        Begin();
        GameObject player = Find("Player");
        Animator anim = player.GetComponent<Animator>();
        Key("Joystick1Button0");
        Host.SendEvent(player, "BoxOn");

        Key("Joystick1Button1");
        Assert.True(anim.GetBool("DodgeB"));
        Assert.False(Find("SwordTrail").GetComponent<BoxCollider>().enabled);
        Touch("Player", "BSword1");
        Assert.Equal(50f, PlayerHealth);
        // A second press inside the dodge does nothing.
        Host.SetAxis("Horizontal", -1f);
        Key("Joystick1Button1");
        Assert.False(anim.GetBool("DodgeL"));

        Wait(0.3f);
        Key("Joystick1Button1");
        Assert.True(anim.GetBool("DodgeL"));
        Assert.False(anim.GetBool("DodgeR"));
        Wait(0.3f);
        Host.SetAxis("Horizontal", 1f);
        Key("Joystick1Button1");
        Assert.True(anim.GetBool("DodgeR"));
        Touch("Player", "BSword1");
        Assert.Equal(50f, PlayerHealth);

        Wait(0.3f);
        Touch("Player", "BSword1");
        Assert.Equal(34f, PlayerHealth);
    }
}

/// <summary>
/// The enemies: patrol between the "Dummy" points, the sword's hits, death and loot.
/// </summary>
public class PartsStageEnemyTests : PartsStageTest
{
    [Fact]
    public void EnemiesPatrolFromDummyPointToDummyPoint()
    {
        Random.InitState(1);
        Start("Basement");
        StateController enemy = Find("Enemy1").GetComponent<StateController>();
        Vector3 start = enemy.transform.position;
        Assert.Equal(3, enemy.patrolWayPoints.Count);
        Assert.All(enemy.patrolWayPoints, p => Assert.Equal("Dummy", p.tag));
        for (int point = 0; point < 3; point++)
        {
            Vector3 target = enemy.patrolWayPoints[point].position;
            int frames = 0;
            while (Vector3.Distance(enemy.transform.position, target) > 0.01f && frames++ < 600)
            {
                Host.Frame();
            }
            Assert.True(frames < 600, "enemy never reached patrol point " + point);
        }
        Assert.NotEqual(start, enemy.transform.position);

        // An NPC in the air drops to the ground before its agent takes over; it hears an alert.
        Host.Start("Basement");
        GameObject dropping = Find("Enemy2");
        dropping.transform.position = Vector3.up * 100f;
        Host.Frame();
        Assert.False(dropping.GetComponent<NavMeshAgent>().enabled);
        Wait(0.1f);
        Assert.True(dropping.GetComponent<NavMeshAgent>().enabled);
        dropping.GetComponent<StateController>().AlertCallback(start);
        Assert.True(dropping.GetComponent<StateController>().variables.hearAlert);
    }

    [Fact]
    public void SwordHitsOncePerSwingWhileLiveKillsOnceAndLeavesLoot()
    {
        // With this seed the enemy drops a battery.
        Random.InitState(0);
        Begin();
        GameObject player = Find("Player");
        EnemyHealth enemy = Find("Enemy1").GetComponent<EnemyHealth>();
        Assert.Equal(5f, enemy.ReturnHealth());

        // The edge is off outside BoxOn/BoxOff.
        Touch("SwordTrail", "Enemy1");
        Assert.Equal(5f, enemy.ReturnHealth());
        Assert.False(Find("Enemy1/HealthHUD(Clone)/Bar").activeSelf);
        Host.SendEvent(player, "BoxOn");
        Touch("SwordTrail", "Enemy1");
        Touch("SwordTrail", "Enemy1");
        Assert.Equal(4f, enemy.ReturnHealth());
        Assert.Equal(1, Played("enemyDamageSound"));
        Host.SendEvent(player, "BoxOff");
        Touch("SwordTrail", "Enemy1");
        Assert.Equal(4f, enemy.ReturnHealth());
        // The hit shows the enemy's health bar, which hides again 3 s after the last hit.
        Assert.True(Find("Enemy1/HealthHUD(Clone)/Bar").activeSelf);
        Wait(3.1f);
        Assert.False(Find("Enemy1/HealthHUD(Clone)/Bar").activeSelf);

        // A jump attack hits twice as hard.
        Swing("Enemy1", true);
        Assert.Equal(2f, enemy.ReturnHealth());
        Swing("Enemy1");
        Swing("Enemy1");
        Assert.Equal(0f, enemy.ReturnHealth());
        Assert.True(Find("Enemy1").GetComponent<Animator>().GetBool("Death"));
        Assert.False(Find("Enemy1/Canvas").activeSelf);
        Swing("Enemy1");
        Assert.Equal(4, Played("enemyDamageSound"));

        Wait(2f);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Battery(Clone)");
        Assert.Null(Find("Potion(Clone)"));
        Wait(1f);
        Assert.Null(Find("Enemy1"));

        float before = GameManager2.add1;
        Touch("Player", "BatteryPart");
        Assert.InRange(GameManager2.add1 - before, 0.5f, 3f);
        Assert.Null(Find("Battery(Clone)"));
    }
}
