/*
 * Keeps one persistent AudioSource playing the clip that matches the active scene. Start marks the
 * object to survive scene loads, hands it to the SettingsScreenScript on the object named "Setting
 * Screen", and caches the AudioSource. Every FixedUpdate then reads the scene name and sets the
 * volume, which is zero on "Main Menu" and the volume field elsewhere. It swaps the clip only when
 * it differs from the one already assigned, so a level's track is not restarted on each physics
 * step. Scenes W1L1 to W9L10, "Level Select" and "Main Menu" each map to a clip field, and any
 * other scene stops playback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicControl : MonoBehaviour
{
	/// <summary>
	/// Start overwrites any inspector value with this object's own AudioSource, and FixedUpdate
	/// reads it without a null check.
	/// </summary>
	public AudioSource a; //Audio Source attached to script
	/// <summary>
	/// One clip per level, named by world and level number to match the scene-name cases in
	/// FixedUpdate. Two levels may hold the same asset: the reference check then finds no
	/// difference, and the track carries on across the scene change.
	/// </summary>
	public AudioClip w1L1, w1L2, w1L3, w1L4, w1L5, w1L6, w1L7, w1L8, w1L9, w1L10,
						w2L1, w2L2, w2L3, w2L4, w2L5, w2L6, w2L7, w2L8, w2L9, w2L10,
						w3L1, w3L2, w3L3, w3L4, w3L5, w3L6, w3L7, w3L8, w3L9, w3L10,
						w4L1, w4L2, w4L3, w4L4, w4L5, w4L6, w4L7, w4L8, w4L9, w4L10,
						w5L1, w5L2, w5L3, w5L4, w5L5, w5L6, w5L7, w5L8, w5L9, w5L10,
						w6L1, w6L2, w6L3, w6L4, w6L5, w6L6, w6L7, w6L8, w6L9, w6L10,
						w7L1, w7L2, w7L3, w7L4, w7L5, w7L6, w7L7, w7L8, w7L9, w7L10,
						w8L1, w8L2, w8L3, w8L4, w8L5, w8L6, w8L7, w8L8, w8L9, w8L10,
						w9L1, w9L2, w9L3, w9L4, w9L5, w9L6, w9L7, w9L8, w9L9, w9L10,
						levelSelect, titleScreen;
	/// <summary>
	/// Written to the source on every physics step outside "Main Menu", so a change to this field
	/// takes effect on the next step, and any value written straight to a.volume is overwritten
	/// there.
	/// </summary>
	public float volume = 0.5f;

	// Use this for initialization
	public void Start()
	{
		// Surviving scene loads is what lets FixedUpdate follow scene changes; without it the
		// source would be destroyed along with the first scene.
		DontDestroyOnLoad(this.gameObject);
		// Start throws here if no active object is named "Setting Screen" or if that object has no
		// SettingsScreenScript, and in that case the source is never cached.
		GameObject.Find ("Setting Screen").GetComponent<SettingsScreenScript>().music = this;
		a = GetComponent<AudioSource>();
		//just in case it starts disabled for some reason
		a.enabled = false;
		// Both calls happen in the same Start, so the source ends up enabled whatever its state
		// was.
		a.enabled = true;
	}

	/// <summary>
	/// FixedUpdate runs on the physics timestep, so a scene change is picked up on the first
	/// physics step after the load.
	/// </summary>
	public void FixedUpdate()
	{
		// Volume is set before the switch, so a clip swapped in below already plays at the right
		// level.
		if (SceneManager.GetActiveScene().name == "Main Menu") {
			a.volume = 0;
		} else {
			a.volume = volume;
		}

		// The switch matches the whole name exactly, so "W1L10" reaches its own case and not the
		// one for "W1L1".
		switch (SceneManager.GetActiveScene().name)
		{
		case "W1L1":
			// Only a different clip reference gets past this check, so staying in a level leaves
			// the current track untouched.
			if (a.clip != w1L1) {
				a.clip = w1L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		// Example: coming from W1L1, a.clip is w1L1, which differs from w1L2 unless both fields
		// hold one asset, so the clip is replaced. On every later step in W1L2 the check fails and
		// nothing changes.
		case "W1L2":
			if (a.clip != w1L2) {
				a.clip = w1L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L3":
			if (a.clip != w1L3) {
				a.clip = w1L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L4":
			if (a.clip != w1L4) {
				a.clip = w1L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L5":
			if (a.clip != w1L5) {
				a.clip = w1L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L6":
			if (a.clip != w1L6) {
				a.clip = w1L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L7":
			if (a.clip != w1L7) {
				a.clip = w1L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L8":
			if (a.clip != w1L8) {
				a.clip = w1L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L9":
			if (a.clip != w1L9) {
				a.clip = w1L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W1L10":
			if (a.clip != w1L10) {
				a.clip = w1L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		// An unassigned clip field is null, and null differs from any real clip, so entering such
		// a level sets the source's clip to null once; after that the check matches and nothing
		// further happens.
		case "W2L1":
			if (a.clip != w2L1) {
				a.clip = w2L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L2":
			if (a.clip != w2L2) {
				a.clip = w2L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L3":
			if (a.clip != w2L3) {
				a.clip = w2L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L4":
			if (a.clip != w2L4) {
				a.clip = w2L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L5":
			if (a.clip != w2L5) {
				a.clip = w2L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L6":
			if (a.clip != w2L6) {
				a.clip = w2L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L7":
			if (a.clip != w2L7) {
				a.clip = w2L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L8":
			if (a.clip != w2L8) {
				a.clip = w2L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L9":
			if (a.clip != w2L9) {
				a.clip = w2L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W2L10":
			if (a.clip != w2L10) {
				a.clip = w2L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L1":
			if (a.clip != w3L1) {
				a.clip = w3L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L2":
			if (a.clip != w3L2) {
				a.clip = w3L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L3":
			if (a.clip != w3L3) {
				a.clip = w3L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L4":
			if (a.clip != w3L4) {
				a.clip = w3L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L5":
			if (a.clip != w3L5) {
				a.clip = w3L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L6":
			if (a.clip != w3L6) {
				a.clip = w3L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L7":
			if (a.clip != w3L7) {
				a.clip = w3L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L8":
			if (a.clip != w3L8) {
				a.clip = w3L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L9":
			if (a.clip != w3L9) {
				a.clip = w3L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W3L10":
			if (a.clip != w3L10) {
				a.clip = w3L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		// The remaining worlds repeat this shape. A new level needs a clip field, an inspector
		// assignment and a case string equal to its scene name.
		case "W4L1":
			if (a.clip != w4L1) {
				a.clip = w4L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L2":
			if (a.clip != w4L2) {
				a.clip = w4L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L3":
			if (a.clip != w4L3) {
				a.clip = w4L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L4":
			if (a.clip != w4L4) {
				a.clip = w4L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L5":
			if (a.clip != w4L5) {
				a.clip = w4L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L6":
			if (a.clip != w4L6) {
				a.clip = w4L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L7":
			if (a.clip != w4L7) {
				a.clip = w4L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L8":
			if (a.clip != w4L8) {
				a.clip = w4L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L9":
			if (a.clip != w4L9) {
				a.clip = w4L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W4L10":
			if (a.clip != w4L10) {
				a.clip = w4L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L1":
			if (a.clip != w5L1) {
				a.clip = w5L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L2":
			if (a.clip != w5L2) {
				a.clip = w5L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L3":
			if (a.clip != w5L3) {
				a.clip = w5L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L4":
			if (a.clip != w5L4) {
				a.clip = w5L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L5":
			if (a.clip != w5L5) {
				a.clip = w5L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L6":
			if (a.clip != w5L6) {
				a.clip = w5L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L7":
			if (a.clip != w5L7) {
				a.clip = w5L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L8":
			if (a.clip != w5L8) {
				a.clip = w5L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L9":
			if (a.clip != w5L9) {
				a.clip = w5L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W5L10":
			if (a.clip != w5L10) {
				a.clip = w5L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L1":
			if (a.clip != w6L1) {
				a.clip = w6L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L2":
			if (a.clip != w6L2) {
				a.clip = w6L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L3":
			if (a.clip != w6L3) {
				a.clip = w6L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L4":
			if (a.clip != w6L4) {
				a.clip = w6L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L5":
			if (a.clip != w6L5) {
				a.clip = w6L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L6":
			if (a.clip != w6L6) {
				a.clip = w6L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L7":
			if (a.clip != w6L7) {
				a.clip = w6L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L8":
			if (a.clip != w6L8) {
				a.clip = w6L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L9":
			if (a.clip != w6L9) {
				a.clip = w6L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W6L10":
			if (a.clip != w6L10) {
				a.clip = w6L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L1":
			if (a.clip != w7L1) {
				a.clip = w7L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L2":
			if (a.clip != w7L2) {
				a.clip = w7L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L3":
			if (a.clip != w7L3) {
				a.clip = w7L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L4":
			if (a.clip != w7L4) {
				a.clip = w7L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L5":
			if (a.clip != w7L5) {
				a.clip = w7L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L6":
			if (a.clip != w7L6) {
				a.clip = w7L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L7":
			if (a.clip != w7L7) {
				a.clip = w7L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L8":
			if (a.clip != w7L8) {
				a.clip = w7L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L9":
			if (a.clip != w7L9) {
				a.clip = w7L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W7L10":
			if (a.clip != w7L10) {
				a.clip = w7L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L1":
			if (a.clip != w8L1) {
				a.clip = w8L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L2":
			if (a.clip != w8L2) {
				a.clip = w8L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L3":
			if (a.clip != w8L3) {
				a.clip = w8L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L4":
			if (a.clip != w8L4) {
				a.clip = w8L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L5":
			if (a.clip != w8L5) {
				a.clip = w8L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L6":
			if (a.clip != w8L6) {
				a.clip = w8L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L7":
			if (a.clip != w8L7) {
				a.clip = w8L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L8":
			if (a.clip != w8L8) {
				a.clip = w8L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L9":
			if (a.clip != w8L9) {
				a.clip = w8L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W8L10":
			if (a.clip != w8L10) {
				a.clip = w8L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		// Scene names beyond W9L10 have no case and fall through to default.
		case "W9L1":
			if (a.clip != w9L1) {
				a.clip = w9L1;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L2":
			if (a.clip != w9L2) {
				a.clip = w9L2;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L3":
			if (a.clip != w9L3) {
				a.clip = w9L3;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L4":
			if (a.clip != w9L4) {
				a.clip = w9L4;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L5":
			if (a.clip != w9L5) {
				a.clip = w9L5;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L6":
			if (a.clip != w9L6) {
				a.clip = w9L6;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L7":
			if (a.clip != w9L7) {
				a.clip = w9L7;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L8":
			if (a.clip != w9L8) {
				a.clip = w9L8;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L9":
			if (a.clip != w9L9) {
				a.clip = w9L9;
				if (!a.isPlaying) a.Play();
			}
			break;
		case "W9L10":
			if (a.clip != w9L10) {
				a.clip = w9L10;
				if (!a.isPlaying) a.Play();
			}
			break;
		// The "Mute" preference is written inside the clip check, so it is set to 0 once per
		// arrival from a scene with a different clip, not on every step.
		case "Level Select":
			if (a.clip != levelSelect)
			{
				PlayerPrefs.SetInt("Mute", 0);
				a.clip = levelSelect;
				if (!a.isPlaying) a.Play();
			}
			break;
		// Unlike the level cases, this one assigns the clip on every step with no comparison. The
		// volume has already been zeroed above, so the title clip runs silent here.
		case "Main Menu":
			a.volume = 0;
			a.clip = titleScreen;
			if (!a.isPlaying) a.Play();
			break;
		default:
			// Any unlisted scene, including a name that differs only in case or spacing, stops
			// playback here while leaving the current clip assigned.
			a.Stop();
			break;
		}
	}
}
