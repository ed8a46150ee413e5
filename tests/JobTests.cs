/*
 * Checks the example's scripts through the example's scene: each test rebuilds it, then drives
 * frames and contacts with Program.Run or calls script methods directly. It compares the printed
 * vectors, angles, health, HP and loot with expected values. Objects are looked up by tag at the
 * moment of use, because destruction removes an object from the scene while a respawn or a dropped
 * skull adds a new one.
 */
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time, each on the example's fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        Program.Build();
        // One empty frame gives every component its Start, and also its first FixedUpdate and
        // Update, before the test acts.
        Program.Run("");
    }

    static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);
    static CharFunction Life => Find("MainCamera").GetComponent<CharFunction>();
    static Transform Player => Find("Player").transform;

    [Fact]
    public void CameraLooksAlongXAndDownAndKeepsItsOffset()
    {
        Program.Run("W");
        // One frame of W leaves the camera turned 90 degrees about Y, tilted 30 degrees down, and
        // 5 units up.
        Assert.Equal("(30, 90, 0)", Find("MainCamera").transform.eulerAngles.ToString());
        Assert.Equal("(-4.9, 5, 0)", Find("MainCamera").transform.position.ToString());
    }

    [Fact]
    public void KeysMoveInWorldSpaceAndTurnTheHeading()
    {
        Program.Run("W A");
        // Each key moves 0.1 a frame in world axes, so W with A moves both x and z.
        Assert.Equal("(0.1, 0, 0.1)", Player.position.ToString());
        Assert.Equal(270, Player.eulerAngles.y, 1);
        Program.Run("D");
        Assert.Equal("(0.1, 0, 0)", Player.position.ToString());
        Assert.Equal(0, Player.eulerAngles.y, 1);
    }

    [Fact]
    public void AFirstTurnsThePlayer()
    {
        Program.Run("A");
        Assert.Equal(180, Player.eulerAngles.y, 1);
    }

    [Fact]
    public void OneJumpUntilLandingOnGround()
    {
        Program.Run("Space");
        Program.Run("touch Player Enemy");
        // Touching an enemy is not a landing, so this second Space adds nothing and the vertical
        // velocity stays 100.
        Program.Run("Space");
        Assert.True(Find("Player").GetComponent<CharMove>().isFloating);
        Assert.Equal(100, Find("Player").GetComponent<Rigidbody>().velocity.y, 1);
        Program.Run("touch Player Ground");
        Assert.False(Find("Player").GetComponent<CharMove>().isFloating);
    }

    [Fact]
    public void SpearHitsLightThenHeavyInsideTheComboWindow()
    {
        Program.Run("C");
        Program.Run("touch Player Enemy");
        Assert.Equal(90, Find("Enemy").GetComponent<EnemyAI>().HP);
        Program.Run("");
        Program.Run("C");
        Assert.Equal("SpearHit", Find("Player").GetComponent<Animation>().playing);
        Program.Run("touch Player Enemy");
        Assert.Equal(75, Find("Enemy").GetComponent<EnemyAI>().HP);
        // Thirty empty frames at 0.02 s are 0.6 s, past the 0.5 s comboDur set in Program, so the
        // next C is a light hit again.
        for (int i = 0; i < 30; i++) Program.Run("");
        Program.Run("C");
        Assert.False(Find("Player").GetComponent<WeaponAttack>().isHeavy);
    }

    [Fact]
    public void BirdChasesWhileThePlayerIsInItsTrigger()
    {
        Program.Run("enter Player Enemy");
        Program.Run("");
        // Speed 2 times the 0.02 s step moves the bird 0.04 toward the player at the origin, from
        // x 10 to 9.96.
        Assert.Equal("(9.96, 0, 0)", Find("Enemy").transform.position.ToString());
        Program.Run("leave Player Enemy");
        Program.Run("");
        Assert.Equal("(9.96, 0, 0)", Find("Enemy").transform.position.ToString());
    }

    [Fact]
    public void OnlyTheBossDropsTheSkullWhereItDies()
    {
        var bird = Find("Enemy");
        bird.GetComponent<EnemyAI>().doDamage(60);
        Assert.True(bird != null);
        bird.GetComponent<EnemyAI>().doDamage(40);
        Assert.True(bird == null);
        Assert.Null(Find("Skull"));
        Find("Enemy").GetComponent<EnemyAI>().doDamage(100);
        Assert.Equal("(20, 0, 0)", Find("Skull").transform.position.ToString());
    }

    [Fact]
    public void BirdContactHurtsAtMostOnceInTwoSeconds()
    {
        Program.Run("touch Player Enemy");
        Program.Run("touch Player Enemy");
        Assert.Equal(100, Life.maxHP);
        // 101 frames are 2.02 s, past the two second wait, so the next touch costs another 20.
        for (int i = 0; i < 101; i++) Program.Run("");
        Program.Run("touch Player Enemy");
        Assert.Equal(80, Life.maxHP);
    }

    [Fact]
    public void DeadPlayerRespawnsAndIsFollowedAgain()
    {
        var first = Find("Player");
        Program.Run("enter Player Enemy");
        Program.Run("");
        Life.doDamage(120);
        Assert.True(first == null);
        Player.position = new Vector3(9.96f, 0, 5);
        Program.Run("");
        // The new player is followed at the same (-5, 5, 0) offset, and the bird, still chasing,
        // steps 0.04 toward it in z.
        Assert.Equal("(4.96, 5, 5)", Find("MainCamera").transform.position.ToString());
        Assert.Equal("(9.96, 0, 0.04)", Find("Enemy").transform.position.ToString());
        var second = Find("Player");
        Life.doDamage(20);
        Assert.True(second != null);
    }

    [Fact]
    public void TriggerDamageSkipsDefenceAndRespawnsOnTheNextUpdate()
    {
        var first = Find("Player");
        Life.damage = 60;
        Life.defending = true;
        Life.OnTriggerEnter();
        Assert.Equal(120, Life.maxHP);
        Life.defending = false;
        Life.OnTriggerEnter();
        Life.OnTriggerEnter();
        Assert.True(first != null);
        Program.Run("");
        Assert.True(first == null);
        Assert.NotNull(Find("Player"));
    }

    [Fact]
    public void OnlyASkullIsPickedUp()
    {
        new GameObject("Skull").AddComponent<Collider>();
        Program.Run("enter MainCamera Player");
        Program.Run("enter MainCamera Skull");
        Assert.Equal(1, Life.lootCount);
        Assert.Null(Find("Skull"));
        Assert.NotNull(Find("Player"));
    }
}
