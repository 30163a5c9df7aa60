/*
 * Plays main-world levels and checks the player's health, the hazards and enemies that hurt it,
 * the void that removes falling objects, and the loading image. Each test builds the objects a
 * level would hold inside the Start callback, so they exist before the first frame runs. It then
 * injects contacts with "touch" commands and advances whole frames so timed effects can play out.
 * Hazard and Walker assemble those objects from Kit helpers, and every test ends with NoErrors.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host.Kit;

/// <summary>Health, death and checkpoints in a main-world level; hazards and enemies are added as the levels that have them hold them.</summary>
public class HealthTests : GameTest
{
    /// <summary>
    /// This is looked up again on each read, not cached. That is how the death test can tell a
    /// reloaded Player (NotSame) from one that only respawned (Same).
    /// </summary>
    static PlayerHealth Health { get { return Get<PlayerHealth>("Player"); } }

    /// <summary>A hazard with its tag and collider, as a level holds it.</summary>
    static GameObject Hazard(string name, string tag, float x, params System.Type[] components)
    {
        // Every hazard gets a sprite and a box collider first, then any extra components. Its y is
        // fixed at 3, so only x separates hazards along the level.
        return Obj(name, null, new[] { typeof(SpriteRenderer), typeof(BoxCollider2D) }.Concat(components).ToArray()).Tagged(tag).At(x, 3);
    }

    /// <summary>In W2L7 the checkpoint also puts the level's edge cup back (CheckpointLogic).</summary>
    [Theory]
    [InlineData("W1L1")]
    [InlineData("W2L7")]
    public void ThreeHitsKillTheLevelReloadsOrThePiecesRespawnAtAReachedCheckpoint(string level)
    {
        // Only W2L7 touches the checkpoint first, so there the third hit respawns the pieces
        // instead of reloading the level.
        bool checkpointReached = level == "W2L7";
        Start(level, () =>
        {
            // The spike's collider is a trigger, while the Crusher's stays solid and carries
            // ForcePlayerHit instead of a hurting tag.
            Hazard("Spike", "Spike", 6).GetComponent<BoxCollider2D>().isTrigger = true;
            Hazard("Crusher", "Untagged", 8, typeof(ForcePlayerHit));
            if (checkpointReached)
            {
                // The cup is placed at (70, 20), away from the position asserted after the
                // checkpoint, so that assertion shows CheckpointLogic moved it.
                Obj("Edge Cup Horisontal", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D)).At(70, 20);
                Find("Checkpoint").AddComponent<CheckpointLogic>();
            }
        });
        PlayerHealth health = Health;
        if (checkpointReached)
        {
            // A single piece touching the checkpoint reaches it, and the cup is moved on that same
            // frame.
            Run("touch Liquid 2 Checkpoint");
            Frames(1);
            Assert.Equal(new Vector3(82.14f, 33.39f, 0), Find("Edge Cup Horisontal").transform.position);
        }
        // First hit: health goes from 3 to 2, the player turns invulnerable, a Meow clip plays and
        // Liquid 4 shows red.
        Run("touch Liquid 0 Spike");
        Frames(1);
        Assert.Equal(2, health.health);
        Assert.False(health.vulnerable);
        Assert.True(Get<AudioSource>("Player").isPlaying);
        Assert.Matches("Meow [1-5]", Get<AudioSource>("Player").clip.name);
        Assert.Equal(Color.red, Get<SpriteRenderer>("Liquid 4").color);
        // Ten frames on, the "Health 3" icon has faded while "Health 2" stays opaque, so the icons
        // are lost from the top down.
        Frames(10);
        Assert.True(Get<Image>("Health 3").color.a < 0.5f);
        Assert.Equal(1, Get<Image>("Health 2").color.a);

        // Not again while it flashes.
        Run("touch Liquid 3 Spike");
        // The repeated spike touch during the flash leaves health at 2.
        Frames(1);
        Assert.Equal(2, health.health);
        // After 60 more frames the player can be hit again. The second spike hit takes health to
        // 1, and 70 frames later the Crusher's hit is the third.
        Frames(60);
        Assert.True(health.vulnerable);
        Run("touch Liquid 3 Spike");
        Frames(70);
        Run("touch Liquid 5 Crusher");
        Frames(1);
        // The noDeaths flag is cleared by this death in both branches.
        Assert.False(AchievementManager.noDeaths);
        if (!checkpointReached)
        {
            // With no checkpoint, health reaches 0. After 60 frames W1L1 is loaded again with a
            // new PlayerHealth at 3.
            Assert.Equal(0, health.health);
            Frames(60);
            Assert.Equal("W1L1", SceneName);
            Assert.NotSame(health, Health);
            Assert.Equal(3, Health.health);
        }
        else
        {
            // Liquid 0 respawns 0.1 above the checkpoint and Liquid 1 to 7 exactly on it, while
            // health is refilled to 3 in the same PlayerHealth.
            Vector3 checkpoint = Find("Checkpoint").transform.position;
            Assert.Equal(checkpoint + new Vector3(0, 0.1f, 0), Find("Liquid 0").transform.position);
            Assert.All(Enumerable.Range(1, 7), i => Assert.Equal(checkpoint, Find("Liquid " + i).transform.position));
            Assert.Equal(3, health.health);
            // The loading image covers the screen at once, is partly faded 30 frames later, and
            // has shrunk to zero after 95 more, by which time the player can be hit again.
            Assert.Equal(Vector3.one, Find("Loading Image").transform.localScale);
            Frames(30);
            Assert.InRange(Get<Image>("Loading Image").color.a, 0.6f, 0.8f);
            Frames(95);
            Assert.Equal(Vector3.zero, Find("Loading Image").transform.localScale);
            Assert.True(health.vulnerable);
            Assert.Same(health, Health);
        }
        NoErrors();
    }

    /// <summary>A patrolling enemy: its body, the side sensors that turn it, and the weak point on top.</summary>
    static Enemy Walker(string name, float x)
    {
        // The enemy is tagged Enemy and stands at y 0.5. Its death-particle prefab is what the
        // test later finds cloned when it dies.
        GameObject enemy = Obj(name, null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Enemy)).Tagged("Enemy").At(x, 0.5f);
        enemy.GetComponent<Enemy>().deathParticles = Prefab("Enemy Death Particles", typeof(ParticleSystem));
        foreach (string side in new[] { "Left", "Right" })
        {
            // Trigger sensors sit half a unit to either side of the body, and each is marked as
            // the enemy's child and as basic.
            GameObject sensor = Obj("Enemy " + side + " Collider", enemy.transform, typeof(BoxCollider2D), typeof(EnemySwitch)).At(side == "Left" ? -0.5f : 0.5f, 0);
            sensor.GetComponent<BoxCollider2D>().isTrigger = true;
            sensor.GetComponent<EnemySwitch>().enemyIsParent = true;
            sensor.GetComponent<EnemySwitch>().basic = true;
        }
        // The weak point sits on top under its own tag, so touching it kills the enemy instead of
        // hurting the player.
        Obj("Weak Point", enemy.transform, typeof(BoxCollider2D), typeof(EnemyWeakPoint)).Tagged("Weak Point").At(0, 0.5f)
            .GetComponent<EnemyWeakPoint>().enemyIsParent = true;
        return enemy.GetComponent<Enemy>();
    }

    [Fact]
    public void EnemiesPatrolTurnHurtAndDieOnTheirWeakPointOrOnHazards()
    {
        Enemy enemy = null, other = null;
        Start("W1L1", () =>
        {
            enemy = Walker("Enemy", 10);
            other = Walker("Enemy (1)", 20);
            Hazard("Lava", "Lava", 22);
            Obj("Floor Enemy", Obj("Hole").At(15, 0).transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(FloorEnemy)).Tagged("Enemy");
            Obj("Mole", Obj("Mole Hole").At(18, 0).transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MoleJumper)).Tagged("Enemy");
            Obj("Mole 2", Obj("Mole Hole 2").At(19, 0).transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MoleJumper)).Tagged("Enemy").At(0.5f, 0);
        });
        // Sixty frames of patrol take the enemy from x 10 to 8, so it starts out walking left at
        // two units per 60 frames.
        Frames(60);
        Assert.Equal(8, enemy.transform.position.x, 2);
        Assert.InRange(Find("Mole").transform.localPosition.y, 0.2f, 0.25f);
        // A "stay" contact between the left sensor and a wall turns the enemy. Thirty frames later
        // it walks right, one unit past where it turned.
        Run("touch Enemy Left Collider Left Wall stay");
        Frames(2);
        float turned = enemy.transform.position.x;
        Frames(30);
        Assert.False(enemy.goingLeft);
        Assert.Equal(turned + 1, enemy.transform.position.x, 2);

        // The floor enemy slides along and comes back up at its start; the mole drops back.
        Assert.True(Find("Floor Enemy").transform.localPosition.x < -0.05f);
        Assert.Equal(0, Find("Mole").transform.localPosition.y, 1);
        Frames(240);
        // After 240 more frames, the floor enemy is back up at y 0.2 near its start, and both
        // moles still sit at their set x offsets.
        Assert.Equal(0.2f, Find("Floor Enemy").transform.localPosition.y);
        Assert.True(Find("Floor Enemy").transform.localPosition.x > -0.05f);
        Assert.Equal(0, Find("Mole").transform.localPosition.x);
        Assert.Equal(0.5f, Find("Mole 2").transform.localPosition.x);

        // A hazard kills an enemy without counting as the player's kill.
        Run("touch Enemy (1) Lava");
        Frames(1);
        // The lava sets other dying but leaves noEnemiesKilled true.
        Assert.True(other.dying);
        Assert.True(AchievementManager.noEnemiesKilled);

        // Touching the body costs a health point. The 70-frame wait ends the grace period, so the
        // weak-point touch could have hurt, yet health stays 2.
        Run("touch Liquid 0 Enemy");
        Frames(1);
        Assert.Equal(2, Health.health);
        Frames(70);
        Run("touch Liquid 0 Weak Point");
        Frames(1);
        Assert.Equal(2, Health.health);
        Assert.True(enemy.dying);
        // A dying enemy is retagged Wall and spawns a clone of its death particles, and only this
        // kill clears noEnemiesKilled.
        Assert.Equal("Wall", enemy.tag);
        Assert.NotNull(Find("Enemy Death Particles(Clone)"));
        Assert.False(AchievementManager.noEnemiesKilled);
        // Twenty frames on, both enemies have been removed.
        Frames(20);
        Assert.Null(Find("Enemy"));
        Assert.Null(Find("Enemy (1)"));
        NoErrors();
    }

    [Fact]
    public void HazardsHurtByTheirTagsAndCycle()
    {
        Start("W1L1", () =>
        {
            Hazard("Spike", "Spike", 2).GetComponent<BoxCollider2D>().isTrigger = true;
            Hazard("Fire", "Fire", 4, typeof(AudioSource), typeof(ParticleSystem), typeof(Fire)).GetComponent<Fire>().startDelay = 0.5f;
            GameObject particles = Prefab("Lava Hit Particles", typeof(ParticleSystem), typeof(AudioSource), typeof(LavaHitParticles));
            particles.GetComponent<LavaHitParticles>().s1 = particles.GetComponent<LavaHitParticles>().s2 = particles.GetComponent<LavaHitParticles>().s3 = Blank<AudioClip>("Lava Hit");
            Hazard("Lava", "Lava", 6, typeof(LavaPool)).GetComponent<LavaPool>().particles = particles;
            Hazard("Jumping Spike", "Spike", 8, typeof(Rigidbody2D), typeof(JumpingSpike)).GetComponent<BoxCollider2D>().isTrigger = true;
            GameObject z = Hazard("Z Block", "Z Block", 10, typeof(ParticleSystem), typeof(ZBlock));
            z.transform.localScale = new Vector3(5, 5, 1);
            z.GetComponent<ZBlock>().fadeToColor = new Color(1, 1, 1, 0);
            Hazard("Falling Block", "Falling Block", 14, typeof(Rigidbody2D), typeof(FallingBlock));
            Hazard("Horizontal Falling Block", "Falling Block", 16, typeof(Rigidbody2D), typeof(HorizontalFallingBlock));
            Obj("Explosion", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(Explosion)).Tagged("Explosion").At(20, 3);
            Hazard("Firewall", "Firewall", 22);
        });
        // Reaching the checkpoint first makes every later death respawn Liquid 0 at the same
        // point, (12, 1.1), which the position checks below rely on.
        Run("touch Liquid 2 Checkpoint");
        Frames(30);
        // The explosion grows from the start, hurts on contact, then stops at about scale 6 with
        // its collider off.
        Assert.True(Find("Explosion").transform.localScale.x > 3);
        Run("touch Liquid 0 Explosion");
        Frames(1);
        Assert.Equal(2, Health.health);
        Frames(40);
        Assert.InRange(Find("Explosion").transform.localScale.x, 6, 6.1f);
        Assert.False(Get<CircleCollider2D>("Explosion").enabled);
        Run("touch Liquid 2 Checkpoint"); // passing it again refills the health

        // Fire: flames first, the hitbox 1.5 s later, then off, and again.
        Assert.True(Get<AudioSource>("Fire").isPlaying);
        Assert.Equal(1, Get<ParticleSystem>("Fire").startSize);
        Assert.False(Get<BoxCollider2D>("Fire").enabled);
        Run("touch Liquid 0 Fire"); // nothing touches a switched-off hitbox
        Frames(1);
        Assert.Equal(3, Health.health);
        // At 60 frames the hitbox switches on, and the next touch costs a health point.
        Frames(59);
        Assert.True(Get<BoxCollider2D>("Fire").enabled);
        Run("touch Liquid 0 Fire");
        Frames(1);
        Assert.Equal(2, Health.health);
        // After burning for 120 frames the hitbox is off, and 150 frames later it is back on.
        Frames(120);
        Assert.False(Get<BoxCollider2D>("Fire").enabled);
        // The Z block has shrunk away, hitting nothing.
        Assert.Equal(0, Find("Z Block").transform.localScale.x, 3);
        Assert.False(Get<BoxCollider2D>("Z Block").enabled);
        Frames(150);
        Assert.True(Get<BoxCollider2D>("Fire").enabled);

        // Lava splashes where it is hit.
        Run("touch Liquid 0 Lava");
        Frames(1);
        // The splash is a clone of the particles prefab, playing the chosen clip, with its
        // LavaHitParticles removed. The lava also kills, since the loading image comes up, and by
        // now the Explosion object is gone.
        GameObject splash = Find("Lava Hit Particles(Clone)");
        Assert.Equal("Lava Hit", splash.GetComponent<AudioSource>().clip.name);
        Assert.True(splash.GetComponent<AudioSource>().isPlaying);
        Assert.Null(splash.GetComponent<LavaHitParticles>());
        Assert.Equal(Vector3.one, Find("Loading Image").transform.localScale);
        Assert.Null(Find("Explosion"));

        // While the player can't be hit, a falling block spares it and a firewall still kills; the block turns back up on a hit.
        Frames(10);
        // Ten frames after that death the grace period is still running. After the block touch
        // Liquid 0 is still at the respawn point, but after being moved to the origin the Firewall
        // touch sends it back there, so the firewall killed.
        Run("touch Liquid 0 Falling Block");
        Frames(1);
        Assert.Equal(new Vector3(12, 1.1f, 0), Find("Liquid 0").transform.position);
        Find("Liquid 0").transform.position = Vector3.zero;
        Run("touch Liquid 0 Firewall");
        Frames(1);
        Assert.Equal(new Vector3(12, 1.1f, 0), Find("Liquid 0").transform.position);
        // The block's rise is measured from here: one unit over six frames.
        float y = Find("Falling Block").transform.position.y;
        Frames(6);
        Assert.Equal(y + 1, Find("Falling Block").transform.position.y, 3);
        // A wall hit makes the block fall again, with rotation and x frozen.
        Run("touch Falling Block Right Wall");
        Frames(2);
        Assert.True(Get<FallingBlock>("Falling Block").falling);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX, Get<Rigidbody2D>("Falling Block").constraints);
        // The horizontal block moves 0.5 left over six frames. After its wall hit it moves back
        // right.
        float x = Find("Horizontal Falling Block").transform.position.x;
        Frames(6);
        Assert.Equal(x - 0.5f, Find("Horizontal Falling Block").transform.position.x, 3);
        Run("touch Horizontal Falling Block Left Wall");
        Frames(7);
        Assert.True(Find("Horizontal Falling Block").transform.position.x > x - 0.5f);

        // A spike on a solid floor keeps jumping.
        Run("touch Jumping Spike Floor stay");
        Frames(3);
        // The "stay" contact with the floor launches the spike upward faster than 5 per second
        // within three frames.
        Assert.True(Get<Rigidbody2D>("Jumping Spike").linearVelocity.y > 5);

        // The Z block grows back, and is solid only once grown.
        Assert.False(Get<BoxCollider2D>("Z Block").enabled);
        // It takes 160 frames to regrow to scale 5 with its collider on, and touching it then
        // sends Liquid 0 back to the respawn point.
        Frames(160);
        Assert.Equal(5, Find("Z Block").transform.localScale.x, 3);
        Assert.True(Get<BoxCollider2D>("Z Block").enabled);
        Find("Liquid 0").transform.position = Vector3.zero;
        Run("touch Liquid 0 Z Block");
        Frames(1);
        Assert.Equal(new Vector3(12, 1.1f, 0), Find("Liquid 0").transform.position);

        // Once it can be hit again, a falling block kills.
        Frames(125);
        // After 125 frames the grace period is over, so this block touch kills.
        Find("Liquid 0").transform.position = Vector3.zero;
        Run("touch Liquid 0 Horizontal Falling Block");
        Frames(1);
        Assert.Equal(new Vector3(12, 1.1f, 0), Find("Liquid 0").transform.position);
        NoErrors();
    }

    [Fact]
    public void TheVoidFadesAndRemovesWhatFallsInButNotEnemies()
    {
        Start("W1L1", () =>
        {
            Obj("Crate", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(AudioSource)).At(15, -4);
            Obj("Enemy", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D)).Tagged("Enemy").At(17, -4);
            Obj("Void", null, typeof(BoxCollider2D), typeof(DeathScript)).At(15, -6).GetComponent<BoxCollider2D>().size = new Vector2(40, 4);
            Get<DeathScript>("Void").destroyAudio = Prefab("Destroy Audio", typeof(AudioSource), typeof(LevelPackDestroyAudio));
        });
        // The test never sets isTrigger, so the Void's own setup is what makes its collider a
        // trigger.
        Assert.True(Get<BoxCollider2D>("Void").isTrigger);
        Get<AudioSource>("Crate").Play();
        // Falling in keeps the crate's x speed of 1, slows its fall from -8 to -0.3, turns gravity
        // off and plays a clone of the destroy-audio prefab.
        Get<Rigidbody2D>("Crate").linearVelocity = new Vector2(1, -8);
        Run("touch Crate Void");
        Run("touch Enemy Void");
        Frames(1);
        Assert.True(Get<AudioSource>("Destroy Audio(Clone)").isPlaying);
        Assert.Equal(new Vector2(1, -0.3f), Get<Rigidbody2D>("Crate").linearVelocity);
        Assert.Equal(0, Get<Rigidbody2D>("Crate").gravityScale);
        // Over ten frames the crate's alpha and volume drop. By 60 frames the crate has been
        // removed, while the Enemy-tagged body remains.
        Frames(10);
        Assert.InRange(Get<SpriteRenderer>("Crate").color.a, 0.7f, 0.9f);
        Assert.True(Get<AudioSource>("Crate").volume < 0.6f);
        Frames(50);
        Assert.Null(Find("Crate"));
        Assert.NotNull(Find("Enemy"));
        NoErrors();
    }

    /// <summary>
    /// Of these, only LP1L1 has its loading image sprite cleared.
    /// </summary>
    [Theory]
    [InlineData("LP1L1", true)]
    [InlineData("LP1L11", false)]
    public void TheLoadingImageIsBlankedInTheFirstTenCompanionLevels(string level, bool blank)
    {
        Start(level);
        Assert.Equal(blank, Get<Image>("Loading Image").sprite == null);
        NoErrors();
    }
}
