/*
 * Builds small puzzle setups on a loaded level through the setup callback of Start, with the
 * Host.Kit helpers Obj, Prefab, Blank, Tagged and At. It then scripts contacts as "touch A B"
 * commands and steps frames to check the effect. Button and Body are the shared builders: a
 * PhysicalButton at floor height, and a sprite with a Rigidbody2D and BoxCollider2D plus any extra
 * components. A "stay" touch followed by a plain touch of the same pair is how the tests hold and
 * then end a contact for the magnet, black hole, roof and effector. The roof test reads the static
 * PlayerLiquidControl.defaultSpeed and PlayerCollisionControl.checkRaycasts directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host.Kit;

/// <summary>The objects that build a level's puzzles, added to a loaded main-world level as its scene holds them; contacts come from the host.</summary>
public class MechanicsTests : GameTest
{
    /// <summary>
    /// Places a PhysicalButton at (x, 0) with the given interaction and buttonNumber. The theory
    /// below checks which pressers each interaction value accepts and which colour it gives the
    /// button.
    /// </summary>
    static GameObject Button(string name, float interaction, float number, float x)
    {
        GameObject button = Obj(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(PhysicalButton)).At(x, 0);
        button.GetComponent<PhysicalButton>().interaction = interaction;
        button.GetComponent<PhysicalButton>().buttonNumber = number;
        return button;
    }

    /// <summary>
    /// Extra component types are appended after the sprite, rigidbody and box collider, so a Body
    /// can also be a bomb, a breakable crate or a plain moving hitter.
    /// </summary>
    static GameObject Body(string name, string tag, float x, float y, params System.Type[] more)
    {
        return Obj(name, null, new[] { typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D) }.Concat(more).ToArray()).Tagged(tag).At(x, y);
    }

    [Fact]
    public void ButtonTurnsTheFirewallOffOnceAndSinks()
    {
        Start("W1L1", () =>
        {
            // Interaction 1 with button number 0, next to a Firewall-tagged wall and its three
            // particle systems. The systems are named with the suffixes that the assertions loop
            // over.
            Button("Fire Button", 1, 0, 5);
            Obj("Firewall", null, typeof(BoxCollider2D), typeof(AudioSource)).Tagged("Firewall").At(7, 1);
            foreach (string part in new[] { "", " Outline Orange", " Outline White" }) Obj("Firewall Particles" + part, null, typeof(ParticleSystem));
        });

        // One touch by a blob piece turns off the wall's collider and starts its sound. For each
        // particle system it sets playback speed 3 and stops emission.
        Run("touch Fire Button Liquid 3");
        Frames(2);
        Assert.False(Get<BoxCollider2D>("Firewall").enabled);
        Assert.True(Get<AudioSource>("Firewall").isPlaying);
        foreach (string part in new[] { "", " Outline Orange", " Outline White" })
        {
            Assert.Equal(3, Get<ParticleSystem>("Firewall Particles" + part).playbackSpeed);
            Assert.False(Get<ParticleSystem>("Firewall Particles" + part).enableEmission);
        }

        // It sinks one unit in 100 steps, and a pressed button ignores the next touch.
        Frames(120);
        // The button started at y 0 and has settled at -1 within 120 frames, checked to three
        // decimal places.
        Assert.Equal(-1, Find("Fire Button").transform.position.y, 3);
        // The collider is turned back on by hand so a second touch could be seen turning it off.
        // It stays on, and the button does not move further.
        Get<BoxCollider2D>("Firewall").enabled = true;
        Run("touch Fire Button Liquid 3");
        Frames(120);
        Assert.True(Get<BoxCollider2D>("Firewall").enabled);
        Assert.Equal(-1, Find("Fire Button").transform.position.y, 3);
        NoErrors();
    }

    [Theory]
    [InlineData(0, "Liquid 3", true)]
    [InlineData(0, "Companion", true)]
    [InlineData(0, "Box", false)]
    [InlineData(1, "Companion", false)]
    [InlineData(2, "Companion", true)]
    [InlineData(2, "Liquid 3", false)]
    [InlineData(3, "Box", true)]
    [InlineData(3, "Ledge", false)]
    [InlineData(3, "Liquid 3", false)]
    public void ButtonIsPressedOnlyByWhatItsInteractionLists(float interaction, string presser, bool pressed)
    {
        Start("W5L1", () =>
        {
            Button("Button", interaction, 3, 5);
            // Companion Sprite gets the colour (1, 0.8, 0), the same value the colours table
            // expects on a button of interaction 2.
            Obj("Companion Sprite", null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1, 0.8f, 0, 1);
            Obj("Wall 2", null, typeof(BoxCollider2D)).Tagged("Wall").At(9, 1);
            Body("Box", "Untagged", 5, 1);
            Obj("Ledge", null, typeof(BoxCollider2D)).isStatic = true;
        });
        // Indexed by interaction: 0 blue, 1 white, 2 the Companion Sprite value, 3 green. The
        // float interaction is cast to pick the entry.
        Color[] colours = { Color.blue, Color.white, new Color(1, 0.8f, 0, 1), Color.green };
        Assert.Equal(colours[(int)interaction], Get<SpriteRenderer>("Button").color);
        Run("tap X"); // the cat gets off the blob
        // A press is judged by Wall 2 vanishing, which this button with number 3 causes. By the
        // rows, 0 accepts blob and cat, 1 not the cat, 2 the cat alone, and 3 a loose box but not
        // a static ledge or the blob.
        Run("touch Button " + presser);
        Frames(3);
        Assert.Equal(pressed, Find("Wall 2") == null);
        NoErrors();
    }

    [Fact]
    public void FlippersAndBouncersPushThePlayerAndEnemiesAndTheBoosterSounds()
    {
        Start("W5L1", () =>
        {
            // The flipper is at (0.4, 0) with the enemy directly above it at (0.4, 2). The bouncy
            // block at (3, 0) is to the right of both.
            Obj("Flipper", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Flipper)).At(0.4f, 0);
            Body("Enemy", "Enemy", 0.4f, 2);
            Obj("Bouncy Block", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(BouncyThing)).At(3, 0);
            Obj("Trampoline", null, typeof(BoxCollider2D), typeof(AreaEffector2D), typeof(BouncyStuff)).GetComponent<BoxCollider2D>().isTrigger = true;
            Obj("Booster", null, typeof(BoxCollider2D), typeof(AudioSource), typeof(SpeedBooster)).GetComponent<BoxCollider2D>().isTrigger = true;
        });
        Rigidbody2D enemy = Get<Rigidbody2D>("Enemy");
        Transform flipper = Find("Flipper").transform;

        // Pressed from above, the flipper lifts all nine pieces, swings and comes back.
        float[] before = Pieces.Select(p => p.linearVelocity.y).ToArray();
        Run("touch Flipper Liquid 2");
        Frames(1);
        // Each piece's upward velocity grows by 4.95 to 5 in one frame. Three frames later the
        // flipper is tilted to between 340 and 357 degrees.
        Assert.All(Enumerable.Range(0, 9), i => Assert.InRange(Pieces[i].linearVelocity.y - before[i], 4.95f, 5));
        Frames(3);
        Assert.InRange(flipper.eulerAngles.z, 340, 357);
        // Within its cooldown it pushes nothing; after it, an enemy above gets the whole push.
        Run("touch Flipper Enemy");
        Frames(2);
        // The enemy gets no push during the cooldown. After 70 more frames the flipper is back at
        // identity rotation, and a new touch gives the enemy an upward velocity of exactly 40.
        Assert.Equal(0, enemy.linearVelocity.y);
        Frames(70);
        Assert.Equal(Quaternion.identity, flipper.rotation);
        Run("touch Flipper Enemy");
        Frames(1);
        Assert.Equal(40, enemy.linearVelocity.y, 3);

        // The block pushes the player and enemies away from it on both axes.
        Vector2 v = Get<Rigidbody2D>("Liquid 0").linearVelocity;
        Run("touch Bouncy Block Liquid 0");
        Frames(1);
        // The block sits to the right of Liquid 0 and the enemy, so the push is (-3, 3), left and
        // up. For the player it is added to the current velocity. The enemy is zeroed first, so
        // its result is the push alone.
        Assert.Equal(v + new Vector2(-3, 3), Get<Rigidbody2D>("Liquid 0").linearVelocity);
        enemy.linearVelocity = Vector2.zero;
        Run("touch Bouncy Block Enemy");
        Frames(1);
        Assert.Equal(new Vector2(-3, 3), enemy.linearVelocity);

        // The bouncy stuff's push is off while the cat is inside and back once it leaves.
        Run("tap X");
        // The cat is in control, so it is what touches the effector. A staying contact turns
        // AreaEffector2D off within two frames, and the ending touch turns it back on.
        Run("touch Bouncy Stuff Companion stay");
        Frames(2);
        Assert.False(Get<AreaEffector2D>("Bouncy Stuff").enabled);
        Run("touch Bouncy Stuff Companion");
        Frames(1);
        Assert.True(Get<AreaEffector2D>("Bouncy Stuff").enabled);

        // The booster's sound ignores an enemy and plays for Liquid 0.
        Run("touch Booster Enemy");
        Frames(1);
        Assert.False(Get<AudioSource>("Booster").isPlaying);
        Run("touch Booster Liquid 0");
        Frames(1);
        Assert.True(Get<AudioSource>("Booster").isPlaying);
        NoErrors();
    }

    [Fact]
    public void BlackHoleAndMagnetPullOnlyWhileThePlayerIsInside()
    {
        Start("W1L1", () =>
        {
            Obj("Black Hole", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(BlackHole)).At(5, 5);
            GameObject magnet = Obj("Magnet", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(Magnet)).At(4, 3);
            magnet.GetComponent<CircleCollider2D>().isTrigger = true;
        });
        // The magnet, with its particles off as the setting says, moves towards Liquid 0 while Liquid 0 is in its range: 12 a second on each axis.
        Rigidbody2D magnet = Get<Rigidbody2D>("Magnet");
        // A null result means the component was removed, not merely stopped.
        Assert.Null(Get<ParticleSystem>("Magnet"));
        // Only Liquid 0 starts the pull: ten frames with Liquid 3 inside leave the magnet at rest.
        Run("touch Magnet Liquid 3 stay");
        Frames(10);
        Assert.Equal(Vector2.zero, magnet.linearVelocity);
        Run("touch Magnet Liquid 3");
        Run("touch Magnet Liquid 0 stay");
        Frames(60);
        Run("touch Magnet Liquid 0");
        Frames(1);
        // After 60 frames inside and one after leaving, x is between -12.5 and -11.5 and y equals
        // it exactly. Ten frames later the velocity is unchanged, so leaving stops further change
        // without braking the magnet.
        Vector2 pull = magnet.linearVelocity;
        Assert.InRange(pull.x, -12.5f, -11.5f);
        Assert.Equal(pull.x, pull.y);
        Frames(10);
        Assert.Equal(pull, magnet.linearVelocity);

        // The hole draws every piece in once the player enters, and lets go when it leaves.
        Vector3 hole = new Vector3(5, 5, 0);
        // Measures each piece's distance to the hole's centre at (5, 5).
        float[] Distances() { return Pieces.Select(p => (p.transform.position - hole).magnitude).ToArray(); }
        float[] start = Distances();
        Run("touch Black Hole Liquid 4 stay");
        Frames(20);
        float[] pulled = Distances();
        // After 20 frames with Liquid 4 inside, every piece is at 5% to 30% of its starting
        // distance. The pull acts on all nine pieces, though only one is in contact.
        Assert.All(Enumerable.Range(0, 9), i => Assert.InRange(pulled[i], 0.05f * start[i], 0.3f * start[i]));
        Run("touch Black Hole Liquid 4");
        // Two frames after leaving, the distances are sampled, and ten frames later they must be
        // identical: once released, the pieces hold their distances exactly.
        Frames(2);
        pulled = Distances();
        Frames(10);
        Assert.Equal(pulled, Distances());
        NoErrors();
    }

    [Fact]
    public void RoofLiftsAndSlowsTheBlobAndFloorFadesAwayAndReturns()
    {
        Start("W5L1", () =>
        {
            // Two climbable roofs, both tagged Floor, and a crumbling floor at (0.4, 0).
            Obj("Roof", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ClimbableRoof)).Tagged("Floor").At(0.4f, 1);
            Obj("Roof 2", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ClimbableRoof)).Tagged("Floor").At(3, 1);
            Obj("Crumbling Floor", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DisappearingFloor)).At(0.4f, 0);
        });
        UniversalControls controls = Get<UniversalControls>("Canvas");

        // Held liquid lets go at the roof, the pieces get a lift and the speed drops while they cling; leaving eases it back.
        Run("press DownArrow");
        Frames(1);
        // Holding down makes the blob liquid first, so the test can show that a staying roof
        // contact clears isLiquid.
        Assert.True(Get<PlayerLiquidControl>("Liquid 0").isLiquid);
        float[] before = Pieces.Select(p => p.linearVelocity.y).ToArray();
        Run("touch Roof Liquid 2 stay");
        Frames(1);
        // One frame of contact adds 0.03 to 0.06 to every piece's upward velocity and sets the
        // shared defaultSpeed to 1. After 60 frames checkRaycasts is off and the speed is still 1.
        Assert.All(Enumerable.Range(0, 9), i => Assert.InRange(Pieces[i].linearVelocity.y - before[i], 0.03f, 0.06f));
        Assert.False(Get<PlayerLiquidControl>("Liquid 0").isLiquid);
        Assert.Equal(1, PlayerLiquidControl.defaultSpeed);
        Frames(60);
        Assert.False(PlayerCollisionControl.checkRaycasts);
        Assert.Equal(1, PlayerLiquidControl.defaultSpeed);
        Run("release DownArrow");
        // Releasing down and ending the contact starts the easing. 60 frames later checkRaycasts
        // is back on, and the speed has climbed only to between 1.1 and 1.2.
        Run("touch Roof Liquid 2");
        Frames(60);
        Assert.True(PlayerCollisionControl.checkRaycasts);
        Assert.InRange(PlayerLiquidControl.defaultSpeed, 1.1f, 1.2f);

        // The cat leaves the floor be; the blob makes it fade, fall away and stop a jump, then it comes back.
        SpriteRenderer floor = Get<SpriteRenderer>("Crumbling Floor");
        Run("tap X");
        // The cat's touch leaves the floor fully opaque. A blob touch fades it to 0.3–0.9 alpha by
        // frame 20 with the collider still on and removes the collider by frame 50, and the next
        // frame holds no jump command. 360 frames later alpha is at least 1 and the collider is
        // back.
        Run("touch Crumbling Floor Companion");
        Frames(60);
        Assert.Equal(1, floor.color.a);
        Run("touch Crumbling Floor Liquid 3");
        Frames(20);
        Assert.InRange(floor.color.a, 0.3f, 0.9f);
        Assert.True(Get<BoxCollider2D>("Crumbling Floor").enabled);
        Frames(30);
        Assert.False(Get<BoxCollider2D>("Crumbling Floor").enabled);
        Frames(1);
        Assert.DoesNotContain(true, controls.takeJumpCommand);
        Frames(360);
        Assert.True(floor.color.a >= 1);
        Assert.True(Get<BoxCollider2D>("Crumbling Floor").enabled);

        // Another roof stops the first one's easing; leaving it, the speed comes all the way back.
        Run("touch Roof 2 Liquid 2 stay");
        // The second roof drops the speed back to 1. After its contact ends, 3000 frames bring the
        // speed to 2, and no ClimbableRoof is still flagged lerpToNormalSpeed.
        Frames(60);
        Assert.Equal(1, PlayerLiquidControl.defaultSpeed);
        Run("touch Roof 2 Liquid 2");
        Frames(3000);
        Assert.Equal(2, PlayerLiquidControl.defaultSpeed);
        Assert.DoesNotContain(Object.FindObjectsOfType<ClimbableRoof>(), r => r.lerpToNormalSpeed);
        NoErrors();
    }

    [Fact]
    public void PlatformsGoThroughTheirPointsAndSpinnersTurn()
    {
        Start("W1L1", () =>
        {
            // The platform starts static, and the test expects it no longer static after 15
            // frames.
            GameObject platform = Obj("Platform", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TrackScript)).At(2, 1);
            platform.isStatic = true;
            platform.GetComponent<TrackScript>().points = new[] { new Vector3(2, 1), new Vector3(6, 1), new Vector3(6, 4) };
            TrackScript slide = Obj("Slide", null, typeof(BoxCollider2D), typeof(TrackScript)).At(0, 3).GetComponent<TrackScript>();
            // With lerpSpeed 0.5 and disableY set, the slide reaches its second point's x of 4
            // while y stays at 3 instead of 5.
            slide.points = new[] { new Vector3(0, 3), new Vector3(4, 5) };
            slide.lerpSpeed = 0.5f;
            slide.disableY = true;
            // Lift moves from x 0 to 2 at 0.05 a step. Fast Lift covers its single unit at
            // moveSpeed 0.3 within 15 frames.
            Obj("Lift", null, typeof(BoxCollider2D), typeof(LinearTrackScript)).At(0, 6).GetComponent<LinearTrackScript>().points = new[] { new Vector3(0, 6), new Vector3(2, 6) };
            LinearTrackScript fast = Obj("Fast Lift", null, typeof(BoxCollider2D), typeof(LinearTrackScript)).At(0, 7).GetComponent<LinearTrackScript>();
            fast.points = new[] { new Vector3(0, 7), new Vector3(1, 7) };
            fast.moveSpeed = 0.3f;
            Obj("Saw", null, typeof(SpriteRenderer), typeof(Spinner));
            // Saw and Gear differ in their setup only by envi and are expected to turn different
            // amounts. The Cube turns about y with speedY 3.
            Obj("Gear", null, typeof(SpriteRenderer), typeof(Spinner)).GetComponent<Spinner>().envi = true;
            Obj("Cube", null, typeof(SpriteRenderer), typeof(Spinner3D)).GetComponent<Spinner3D>().speedY = 3;
        });
        Transform platform = Find("Platform").transform, lift = Find("Lift").transform;
        Quaternion saw = Find("Saw").transform.rotation, gear = Find("Gear").transform.rotation;

        // The track jumps to its next point and moves on every 3 s, round to the first; the lift slides 0.05 a step along x.
        Frames(15);
        // 15 frames in, the platform is no longer static and has jumped from (2, 1) to its second
        // point. The lift is at 0.65, which is 13 steps of 0.05.
        Assert.False(Find("Platform").isStatic);
        Assert.Equal(new Vector3(6, 1), platform.position);
        Assert.Equal(4, Find("Slide").transform.position.x, 2);
        Assert.Equal(3, Find("Slide").transform.position.y);
        Assert.Equal(0.65f, lift.position.x, 3);
        Assert.Equal(1, Find("Fast Lift").transform.position.x);
        // The saw is expected to have turned 120 degrees (8 × 15), the gear 124.8 (9.6 × 13) and
        // the cube 39 degrees about y.
        Assert.Equal(8 * 15, Quaternion.Angle(saw, Find("Saw").transform.rotation), 1);
        Assert.Equal(9.6f * 13, Quaternion.Angle(gear, Find("Gear").transform.rotation), 1);
        Assert.Equal(new Vector3(0, 39, 0), Find("Cube").transform.eulerAngles);
        // At frame 175 the platform still holds (6, 1) and the lift has reached x 2. At 187 the
        // platform has moved on to (6, 4) and the lift is heading back.
        Frames(160);
        Assert.Equal(new Vector3(6, 1), platform.position);
        Assert.Equal(new Vector3(2, 6), lift.position);
        Frames(12);
        Assert.Equal(new Vector3(6, 4), platform.position);
        Assert.True(lift.position.x < 2);
        // At frame 352 the lift is back at x 0. At 367 the platform has wrapped from its last
        // point to the first, (2, 1).
        Frames(165);
        Assert.Equal(new Vector3(0, 6), lift.position);
        Frames(15);
        Assert.Equal(new Vector3(2, 1), platform.position);
        NoErrors();
    }

    [Fact]
    public void SpawnerSpawnsItsObjectsEveryIntervalAndTheirParticlesGo()
    {
        Start("W1L1", () =>
        {
            // The spawner at (10, 8) gets a falling-block prefab, two particle prefabs that carry
            // SelfDestruct and two blank clips, and spawns two objects per cycle.
            Spawner spawner = Obj("Spawner", null, typeof(AudioSource), typeof(Spawner)).At(10, 8).GetComponent<Spawner>();
            spawner.@object = Prefab("Falling Block", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D)).Tagged("Falling Block");
            spawner.buildupParticles = Prefab("Buildup Particles", typeof(ParticleSystem), typeof(SelfDestruct));
            spawner.spawnParticles = Prefab("Spawn Particles", typeof(ParticleSystem), typeof(SelfDestruct));
            spawner.buildUpAudio = Blank<AudioClip>("Buildup");
            spawner.spawnAudio = Blank<AudioClip>("Spawn");
            spawner.amount = 2;
        });
        // Counts live instances of a prefab by its "(Clone)" name.
        int Count(string name) { return Engine.AllObjects.Count(g => g.name == name + "(Clone)"); }

        // The first cycle comes 1 s in, then one every 5 s.
        Frames(50);
        // Nothing has spawned by frame 50. By 65 both blocks sit at the spawner's position, one of
        // each particle effect exists, and the source has switched to the Spawn clip and is
        // playing it.
        Assert.Equal(0, Count("Falling Block"));
        Frames(15);
        Assert.Equal(2, Count("Falling Block"));
        Assert.All(Engine.AllObjects.Where(g => g.name == "Falling Block(Clone)"), g => Assert.Equal(new Vector3(10, 8), g.transform.position));
        Assert.Equal(1, Count("Buildup Particles"));
        Assert.Equal(1, Count("Spawn Particles"));
        Assert.Equal("Spawn", Get<AudioSource>("Spawner").clip.name);
        Assert.True(Get<AudioSource>("Spawner").isPlaying);
        Frames(120);
        // At 185 the spawn particles have removed themselves. At 365 a second cycle has added two
        // more blocks, four in all.
        Assert.Equal(0, Count("Spawn Particles"));
        Frames(180);
        Assert.Equal(4, Count("Falling Block"));
        NoErrors();
    }

    [Fact]
    public void BombsBlinkAndExplodeAndTheBlastsBreakWhatTheirCodeLists()
    {
        Start("W6L2", () =>
        {
            // One Explosion prefab is shared by both bombs.
            GameObject explosion = Prefab("Explosion", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(Explosion)).Tagged("Explosion");
            foreach (var (name, x) in new[] { ("Bomb", 20f), ("Bomb 2", 26f) })
            {
                GameObject bomb = Body(name, "Untagged", x, 1, typeof(AudioSource), typeof(Bomb));
                // The setup colours the bombs gray, so the red seen right after Start, along with
                // a pitch of 1.32, comes from the Bomb itself.
                bomb.GetComponent<SpriteRenderer>().color = Color.gray;
                bomb.GetComponent<Bomb>().explosion = explosion;
            }
            Body("Crate", "Untagged", 22, 1, typeof(ObjectBreak));
            Obj("Exploding Wall", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ExplodingWall)).At(3, 1);
            Obj("Pit", null, typeof(BoxCollider2D), typeof(ObjectDestroyer)).At(15, -3).GetComponent<ObjectDestroyer>().dynamicOnly = true;
            Obj("Ledge", null, typeof(BoxCollider2D)).At(15, -2).isStatic = true;
            Body("Barrel", "Untagged", 15, -2);
            Obj("Gong", null, typeof(BoxCollider2D), typeof(AudioSource), typeof(AudioOnCollision)).At(5, 2).GetComponent<AudioOnCollision>().collisionNeedsToBePlayer = true;
        });

        // The bomb blinks red, ticking higher, faster and faster until it goes off.
        Assert.Equal(Color.red, Get<SpriteRenderer>("Bomb").color);
        Assert.Equal(1.32f, Get<AudioSource>("Bomb").pitch, 3);
        // By frame 45 it is gray again. It is still there at 375 and gone by 435, leaving its
        // explosion at its own position, (20, 1).
        Frames(45);
        Assert.Equal(Color.gray, Get<SpriteRenderer>("Bomb").color);
        Frames(330);
        Assert.NotNull(Find("Bomb"));
        Frames(60);
        Assert.Null(Find("Bomb"));
        GameObject blast = Find("Explosion(Clone)");
        Assert.Equal(new Vector3(20, 1), blast.transform.position);

        // Its blast sets off the other bomb at once and breaks the crate, which fades and goes.
        Run("touch Explosion(Clone) Bomb 2");
        // A blast touching the second bomb sets it off within two frames, making two explosions.
        // The crate it touches becomes a frozen trigger, fades and shrinks, and is removed within
        // 120 frames.
        Run("touch Explosion(Clone) Crate");
        Frames(2);
        Assert.Null(Find("Bomb 2"));
        Assert.Equal(2, Engine.AllObjects.Count(g => g.name == "Explosion(Clone)"));
        Assert.True(Get<BoxCollider2D>("Crate").isTrigger);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Get<Rigidbody2D>("Crate").constraints);
        Assert.True(Get<SpriteRenderer>("Crate").color.a < 1);
        Assert.True(Find("Crate").transform.localScale.x < 1);
        Frames(120);
        Assert.Null(Find("Crate"));

        // Only the player's bomb blast removes the wall.
        Run("touch Exploding Wall Explosion(Clone)");
        // An ordinary Explosion leaves the wall standing. After 150 frames those blasts are gone,
        // the player summons a bomb with C, and its Player Bomb Explosion removes the wall.
        Frames(2);
        Assert.NotNull(Find("Exploding Wall"));
        Frames(150);
        Assert.Null(Find("Explosion(Clone)"));
        Run("tap C");
        Frames(120);
        Run("touch Exploding Wall Player Bomb Explosion(Clone)");
        Frames(1);
        Assert.Null(Find("Exploding Wall"));

        // The pit takes what moves and leaves the static; the gong sounds for the player only.
        Run("touch Pit Ledge");
        // With dynamicOnly set, the pit removes the loose barrel and leaves the static ledge, and
        // a blob piece survives it too.
        Run("touch Pit Barrel");
        Run("touch Pit Liquid 3");
        Frames(1);
        Assert.NotNull(Find("Ledge"));
        Assert.Null(Find("Barrel"));
        Assert.NotNull(Find("Liquid 3"));
        // With collisionNeedsToBePlayer set, the gong stays silent for the ledge and sounds for
        // Liquid 0.
        Run("touch Gong Ledge");
        Frames(1);
        Assert.False(Get<AudioSource>("Gong").isPlaying);
        Run("touch Gong Liquid 0");
        Frames(1);
        Assert.True(Get<AudioSource>("Gong").isPlaying);
        NoErrors();
    }

    [Theory]
    [InlineData("W1L1", "Crate", 15, "Player", true)]
    [InlineData("W1L1", "Crate", 12, "Player", false)]
    [InlineData("W1L1", "Small Box", 12, "Untagged", true)]
    [InlineData("W1L1", "Crate", 0, "Lava", true)]
    [InlineData("W1L1", "Crate", 0, "Enemy", false)]
    [InlineData("W9L1", "Crate", 0, "Lava", false)]
    public void ObjectBreaksOnTheHitsItLists(string level, string name, float speed, string tag, bool breaks)
    {
        // The hitter starts 2 units left of the object, moving at the given x speed. By the rows,
        // a Player-tagged hit breaks the crate at 15 but not at 12, an untagged hit at 12 breaks
        // the small box, Lava breaks the crate at no speed in W1L1 but not in W9L1, and an Enemy
        // does not break it.
        Start(level, () =>
        {
            Body(name, "Untagged", 22, 1, typeof(ObjectBreak));
            Body("Hitter", tag, 20, 1).GetComponent<Rigidbody2D>().linearVelocity = new Vector2(speed, 0);
        });
        Run("touch Hitter " + name);
        Frames(1);
        // Breaking is read from the object's collider turning into a trigger.
        Assert.Equal(breaks, Get<BoxCollider2D>(name).isTrigger);
        NoErrors();
    }
}
