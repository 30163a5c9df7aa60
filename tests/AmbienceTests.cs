/*
 * Each test starts W3L4, adds objects that carry the level's look scripts through Engine.Build and
 * Kit.Obj, advances time with Frames and checks what those scripts did to colours, particles,
 * transforms, lights and audio. The objects are captured from the Build lambda so the asserts can
 * read their components directly, while Find and Get look objects up by name, and Find gives null
 * for one that was removed. Frame counts are sixtieths of a second, which the expected angles and
 * distances rely on. Near compares floats within a tolerance where an exact match would fail.
 */
using Host;
using UnityEngine;
using Xunit;

/// <summary>The scripts that give a level its look, added to a loaded level as its scene would hold them.</summary>
public class AmbienceTests : GameTest
{
    /// <summary>
    /// Passes when actual lies within tolerance of expected, ends included; for example, Near(100,
    /// 102.4f, 2.5f) passes and Near(100, 102.6f, 2.5f) fails.
    /// </summary>
    static void Near(float expected, float actual, float tolerance = 0.01f)
    {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    [Fact]
    public void ColoursAndParticlesFollowTheScene()
    {
        // Saved to the prefs file before Start, so the level loads with this setting already on
        // disk.
        PlayerPrefs.SetInt("UseMetaballs", 1);
        PlayerPrefs.Save();
        Start("W3L4");
        GameObject tinted = null, fog = null, wall = null, lava = null, circle = null, trigger = null;
        Engine.Build(() =>
        {
            tinted = Kit.Obj("Tinted", null, typeof(SpriteRenderer), typeof(ParticleSystem), typeof(ColorChanger));
            Kit.Obj("Main Floor");
            fog = Kit.Obj("Fog", null, typeof(SpriteRenderer));
            fog.AddComponent<FogScript>().world3Color = new Color(0.1f, 0.2f, 0.3f);
            wall = Kit.Obj("Wall Decoration", null, typeof(WallDecoration));
            Kit.Obj("Background Particles", null, typeof(BackgroundParticles));
            Transform pool = Kit.Obj("Lava Pool").transform;
            pool.localScale = new Vector3(11, 1, 1);
            // At puts the particles at (3, 2) under a pool scaled 11 wide, and the stub's emission
            // rate starts at 10; the checks after two frames expect other values for both, so they
            // come from the scripts, not from At.
            lava = Kit.Obj("Lava Particles", pool, typeof(ParticleSystem), typeof(LavaParticles)).At(3, 2);
            circle = Kit.Obj("Breathing Circle", null, typeof(BreathingCircle));
            trigger = Kit.Obj("Background Change", null, typeof(BoxCollider2D), typeof(BackgroundColorChanger));
            trigger.GetComponent<BoxCollider2D>().isTrigger = true;
        });
        Frames(2);

        Assert.Equal(ColorChanger.dynamicColor3, tinted.GetComponent<SpriteRenderer>().color);
        Assert.Equal(ColorChanger.dynamicColor3, tinted.GetComponent<ParticleSystem>().startColor);
        // The fog keeps world3Color's red, green and blue with an alpha of 0.15, and FogScript is
        // expected to be gone by then.
        Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.15f), fog.GetComponent<SpriteRenderer>().color);
        Assert.Null(fog.GetComponent<FogScript>());
        Assert.InRange(wall.transform.eulerAngles.z, 0, 79.01f);
        Assert.Null(Find("Background Particles"));
        Assert.Equal(5, lava.GetComponent<ParticleSystem>().emissionRate, 3);
        Assert.Equal(new Vector3(0, 0.104f, 0), lava.transform.localPosition);

        // The red channel is read before the trigger is touched, so the check 60 frames later
        // measures the change: a rise of between 0.05 and 0.3.
        float red = Get<Camera>("Metaball Camera").backgroundColor.r;
        Run("touch \"Liquid 0\" \"Background Change\"");
        Frames(60);
        Assert.True(trigger.GetComponent<BackgroundColorChanger>().changed);
        Assert.InRange(Get<Camera>("Metaball Camera").backgroundColor.r, red + 0.05f, red + 0.3f);

        float grown = circle.transform.localScale.x;
        // After 62 frames the circle has grown to between 0.3 and 0.376; 20 frames later it is
        // shrinking, with scaleDown set.
        Assert.InRange(grown, 0.3f, 0.376f);
        Frames(20);
        Assert.True(circle.GetComponent<BreathingCircle>().scaleDown);
        Assert.True(circle.transform.localScale.x < grown);
    }

    [Fact]
    public void LightsTurnMoveAndCount()
    {
        Start("W3L4");
        GameObject rotating = null, swaying = null, swinging = null, orbiting = null, aiming = null, target = null, random = null;
        Engine.Build(() =>
        {
            rotating = Kit.Obj("Rotating Light", null, typeof(Light2D), typeof(Rotate_VLS));
            swaying = Kit.Obj("Swaying Light", null, typeof(Light2D), typeof(SinMove_VLS)).At(2, 0);
            swinging = Kit.Obj("Swinging Light", null, typeof(Light2D), typeof(SinRotate_VLS));
            orbiting = Kit.Obj("Orbiting Light", null, typeof(Light2D), typeof(Orbit_VLS)).At(1, 0);
            orbiting.GetComponent<Orbit_VLS>().orbitSpeed = 90;
            target = Kit.Obj("Light Target").At(10, 0);
            aiming = Kit.Obj("Aiming Light", null, typeof(Light2D), typeof(LookAt_VLS));
            aiming.GetComponent<LookAt_VLS>().target = target.transform;
            random = Kit.Obj("Random Light", null, typeof(Light2D), typeof(RandomAimRotate_VLS)).At(5, 0);
        });
        Frames(60);

        // After one second the rotating light is expected near 100 degrees, and the orbiting
        // light, moving at 90 degrees a second from (1, 0), near (0, 1).
        Near(100, rotating.transform.eulerAngles.z, 2.5f);
        // The swaying light keeps x = 2 and moves along z by 5 * sin(5t); the swinging light turns
        // by the same amount in degrees, and adding 360 before % 360 maps a negative swing such as
        // -3 to 357, the range eulerAngles reports.
        float sway = Mathf.Sin(Time.time * 5) * 5;
        Assert.Equal(new Vector3(2, 0, sway), swaying.transform.position);
        Near((sway + 360) % 360, swinging.transform.eulerAngles.z, 0.1f);
        Near(0, orbiting.transform.position.x, 0.05f);
        Near(1, orbiting.transform.position.y, 0.05f);
        // The aiming light sits at the origin with its target at (10, 0), straight along +x, which
        // the test expects as z = 270.
        Near(270, aiming.transform.eulerAngles.z, 1);

        Frames(45); // 0.75 s after the re-aim at 1 s: time for the aim point to travel up to 16 units at 25 a second
        // Reads the private field position by reflection; the test expects an even number from -8
        // to 8.
        int height = (int)typeof(RandomAimRotate_VLS).GetField("position", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(random.GetComponent<RandomAimRotate_VLS>());
        Assert.True(height % 2 == 0 && height >= -8 && height <= 8);
        // atan2 gives the angle of the vector (-5, height), which runs from the light at x = 5 to
        // x = 0; subtracting 90 makes a direction straight up give 0. For height 0 the angle is
        // 180 and the aim 90; adding 720 keeps aims down to -270 positive before % 360.
        float aim = (float)(System.Math.Atan2(height, -5) * 180 / System.Math.PI) - 90;
        Near((aim + 720) % 360, random.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void MotionScriptsMoveTurnOrRemoveTheirObjects()
    {
        Start("W3L4");
        GameObject wall = null, wheel = null, beam = null, hint = null;
        Engine.Build(() =>
        {
            wall = Kit.Obj("Moving Lava Wall", null, typeof(Rigidbody2D), typeof(SimpleAnimation));
            wheel = Kit.Obj("Wheel", null, typeof(Rotation));
            beam = Kit.Obj("End Beam", null, typeof(PlayerEndBeam));
            hint = Kit.Obj("Hint", null, typeof(GuideText));
            hint.GetComponent<GuideText>().destroyOnMobile = true;
        });
        Frames(60);
        // Sixty frames at 0.025 units each bring the wall to x = 1.5.
        Near(0.0006f, wall.GetComponent<Rigidbody2D>().linearVelocity.x, 0.00001f);
        Near(0.025f * 60, wall.transform.position.x, 0.03f);
        Near(210, wheel.transform.eulerAngles.z, 3.5f);
        Near(0.6f, beam.transform.position.y, 0.011f);
        Assert.NotNull(Find("Hint"));
        // On desktop the hint object stays and only its GuideText is removed; on mobile, below,
        // the whole objects are expected to go.
        Assert.Null(hint.GetComponent<GuideText>());

        // Set directly after the level has loaded; Application.Reset recomputes this flag from the
        // platform setting, so the value holds only until that runs again.
        Application.isMobilePlatform = true;
        Engine.Build(() =>
        {
            Kit.Obj("Mobile Hint", null, typeof(GuideText)).GetComponent<GuideText>().destroyOnMobile = true;
            Kit.Obj("Desktop Only", null, typeof(DestroyOnMobile));
        });
        Frames(1);
        Assert.Null(Find("Mobile Hint"));
        Assert.Null(Find("Desktop Only"));
    }

    [Fact]
    public void AudioPlaysOnStartAndKeepsLooping()
    {
        Start("W3L4");
        GameObject jingle = null, music = null;
        Engine.Build(() =>
        {
            jingle = Kit.Obj("Jingle", null, typeof(AudioSource), typeof(PlayAudioOnStart));
            music = Kit.Obj("Level Music", null, typeof(AudioSource), typeof(ContinousPlay));
        });
        Frames(1);
        Assert.True(jingle.GetComponent<AudioSource>().isPlaying);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        // Stopped from outside, the music is expected to be playing again one frame later.
        music.GetComponent<AudioSource>().Stop();
        Frames(1);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }
}
