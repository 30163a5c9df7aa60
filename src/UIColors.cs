/*
 * Fades a menu's whole colour scheme toward a pair of target colours chosen from the level select
 * menu's current pack and world. Each fixed step, FixedUpdate first moves every listed UI image,
 * the three sprite renderers and the camera background a fixed fraction closer to currentColor or
 * currentColorSecondary. Only after that does it pick the targets for the next step, so a change
 * of pack or world shows up one step later. Start must run first, because it resolves the sprite
 * renderers, records the first one's colour as the default and hides the canvas. Setting
 * fadeToDefault swaps the targets for the recorded defaults and speeds the fade up.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIColors : MonoBehaviour {
	/// <summary>
	/// Because it is static, every instance shares this value, and it is the Lerp fraction: each
	/// step closes 1.5% of the remaining gap, so a gap of 1.0 becomes 0.985 after one step and
	/// about 0.5 after 46 steps. Both branches at the end of FixedUpdate rewrite it, so a value set
	/// from outside lasts only until the next step.
	/// </summary>
	public static float fadeSpeed = 0.015f;

	/// <summary>
	/// Primary and darker secondary targets for worlds 1 to 9 of pack 0. The secondary colour tints
	/// the backgrounds and, when enabled, the camera.
	/// </summary>
	public Color levelColor1 = new Color(26f / 255f, 165f / 255f, 221f / 255f);
	public Color levelColor1Secondary = new Color(0.05f, 0.55f, 0.7f);
	public Color levelColor2 = new Color(0.2412414f, 0.748f, 0.7132353f);
	public Color levelColor2Secondary = new Color(0.1f, 0.6f, 0.55f);
	public Color levelColor3 = new Color(0.07f, 0.794f, 0.55f);
	public Color levelColor3Secondary = new Color(0.055f, 0.6f, 0.25f);
	public Color levelColor4 = new Color(0.383f, 1f, 0.201f);
	public Color levelColor4Secondary = new Color(0.2f, 0.7f, 0.2f);
	public Color levelColor5 = new Color(0.527f, 0.33f, 0.735f);
	public Color levelColor5Secondary = new Color(0.4f, 0.2f, 0.6f);
	public Color levelColor6 = new Color(0.875f, 0.29f, 0.29f);
	public Color levelColor6Secondary = new Color(0.7f, 0.2f, 0.2f);
	public Color levelColor7 = new Color(0.941f, 0.443f, 0.277f);
	public Color levelColor7Secondary = new Color(0.7f, 0.32f, 0.2f);
	public Color levelColor8 = new Color(0.528f, 0.779f, 0.287f);
	public Color levelColor8Secondary = new Color(0.4f, 0.56f, 0.2f);
	public Color levelColor9 = new Color(0.1f, 0.1f, 0.1f);
	public Color levelColor9Secondary = new Color(0.2f, 0.2f, 0.2f);

	/// <summary>
	/// Targets for pack 1, used at world 10, and for pack 2, used at world 40.
	/// </summary>
	public Color packColor1 = new Color(0.176f, 0.176f, 0.176f);
	public Color packColor1Secondary = new Color(0.353f, 0.353f, 0.353f);
	public Color packColor2 = new Color(0.176f, 0.176f, 0.176f);
	public Color packColor2Secondary = new Color(0.353f, 0.353f, 0.353f);

	public bool fade = false;
	/// <summary>
	/// Chooses the camera's fade target: the secondary colour when true, otherwise black at twice
	/// the usual fraction.
	/// </summary>
	public bool changeBackgroundColor = false;
	/// <summary>
	/// When true, FixedUpdate targets startColor and startColorSecondary at fraction 0.6 instead of
	/// the pack and world colours.
	/// </summary>
	public bool fadeToDefault = false;

	/// <summary>
	/// Targets that the images and renderers below fade toward; they are reassigned at the end of
	/// each FixedUpdate and read at the start of the next.
	/// </summary>
	public Color currentColor;
	public Color currentColorSecondary;

	/// <summary>
	/// Default targets. Start takes startColor from the first sprite renderer, while
	/// startColorSecondary only holds what was set on the component.
	/// </summary>
	public Color startColor;
	public Color startColorSecondary;

	public GameObject mainCamera;

	public GameObject levelSelectCanvas;

	public Image level1Image, level2Image, level3Image, level4Image, level5Image, level6Image, level7Image, level8Image, level9Image, level10Image;

	public Image level1CompanionImage, level2CompanionImage, level3CompanionImage, level4CompanionImage, level5CompanionImage, level6CompanionImage, level7CompanionImage, level8CompanionImage, level9CompanionImage, level10CompanionImage;
	public Image level1ResetImage, level2ResetImage, level3ResetImage, level4ResetImage, level5ResetImage, level6ResetImage, level7ResetImage, level8ResetImage, level9ResetImage, level10ResetImage;
	public Image world1Image, world2Image, world3Image, world4Image, world5Image, world6Image, world7Image, world8Image, world9Image, world10Image;
	public Image world1CompanionImage, world2CompanionImage, world3CompanionImage;
	public Image worldSelectBackground;
	public Image worldSelectBackgroundCompanion;
	public Image worldSelectBackgroundReset;
	public Image packSelectBackground;

	public Image levelPack0ButtonImage, levelPack1ButtonImage, levelPack2ButtonImage;

	/// <summary>
	/// Start finds these by name, so any value assigned in the Inspector is replaced.
	/// </summary>
	public SpriteRenderer pC1, pC2, pC3;

	// Use this for initialization
	public void Start () {
		pC1 = GameObject.Find("Primary Color 1").GetComponent<SpriteRenderer>();
		pC2 = GameObject.Find("Primary Color 2").GetComponent<SpriteRenderer>();
		pC3 = GameObject.Find("Primary Color 3").GetComponent<SpriteRenderer>();

		// Captured before any fading runs, so it holds the renderer's colour as the scene was
		// built; fadeToDefault fades back to it.
		startColor = pC1.color;

		levelSelectCanvas = GameObject.Find("Level Select Canvas");
		// The canvas is hidden right after its reference is stored.
		levelSelectCanvas.SetActive(false);
	}
	
	public void FixedUpdate () {
		// The camera fade runs only while the pack background still differs from the secondary
		// target. This check comes before that background's own Lerp further down, so it sees the
		// value from the previous step.
		if (packSelectBackground.color != currentColorSecondary) {

			if (changeBackgroundColor)
				mainCamera.GetComponent<Camera>().backgroundColor = Color.Lerp(mainCamera.GetComponent<Camera>().backgroundColor, currentColorSecondary, fadeSpeed);
			else
				mainCamera.GetComponent<Camera>().backgroundColor = Color.Lerp(mainCamera.GetComponent<Camera>().backgroundColor, Color.black, fadeSpeed * 2);
		}

		// Lerp with fraction t returns current + (target - current) * t, so each call closes a
		// fixed share of the remaining gap and colours ease in rather than move at a constant
		// rate.
		level1Image.color = Color.Lerp(level1Image.color, currentColor, fadeSpeed);
		level2Image.color = Color.Lerp(level2Image.color, currentColor, fadeSpeed);
		level3Image.color = Color.Lerp(level3Image.color, currentColor, fadeSpeed);
		level4Image.color = Color.Lerp(level4Image.color, currentColor, fadeSpeed);
		level5Image.color = Color.Lerp(level5Image.color, currentColor, fadeSpeed);
		level6Image.color = Color.Lerp(level6Image.color, currentColor, fadeSpeed);
		level7Image.color = Color.Lerp(level7Image.color, currentColor, fadeSpeed);
		level8Image.color = Color.Lerp(level8Image.color, currentColor, fadeSpeed);
		level9Image.color = Color.Lerp(level9Image.color, currentColor, fadeSpeed);
		level10Image.color = Color.Lerp(level10Image.color, currentColor, fadeSpeed);

		world1Image.color = Color.Lerp(world1Image.color, currentColor, fadeSpeed);
		world2Image.color = Color.Lerp(world2Image.color, currentColor, fadeSpeed);
		world3Image.color = Color.Lerp(world3Image.color, currentColor, fadeSpeed);
		world4Image.color = Color.Lerp(world4Image.color, currentColor, fadeSpeed);
		world5Image.color = Color.Lerp(world5Image.color, currentColor, fadeSpeed);
		world6Image.color = Color.Lerp(world6Image.color, currentColor, fadeSpeed);
		world7Image.color = Color.Lerp(world7Image.color, currentColor, fadeSpeed);
		world8Image.color = Color.Lerp(world8Image.color, currentColor, fadeSpeed);
		world9Image.color = Color.Lerp(world9Image.color, currentColor, fadeSpeed);

		level1CompanionImage.color = Color.Lerp(level1CompanionImage.color, currentColor, fadeSpeed);
		level2CompanionImage.color = Color.Lerp(level2CompanionImage.color, currentColor, fadeSpeed);
		level3CompanionImage.color = Color.Lerp(level3CompanionImage.color, currentColor, fadeSpeed);
		level4CompanionImage.color = Color.Lerp(level4CompanionImage.color, currentColor, fadeSpeed);
		level5CompanionImage.color = Color.Lerp(level5CompanionImage.color, currentColor, fadeSpeed);
		level6CompanionImage.color = Color.Lerp(level6CompanionImage.color, currentColor, fadeSpeed);
		level7CompanionImage.color = Color.Lerp(level7CompanionImage.color, currentColor, fadeSpeed);
		level8CompanionImage.color = Color.Lerp(level8CompanionImage.color, currentColor, fadeSpeed);
		level9CompanionImage.color = Color.Lerp(level9CompanionImage.color, currentColor, fadeSpeed);
		level10CompanionImage.color = Color.Lerp(level10CompanionImage.color, currentColor, fadeSpeed);

		level1ResetImage.color = Color.Lerp(level1ResetImage.color, currentColor, fadeSpeed);
		level2ResetImage.color = Color.Lerp(level2ResetImage.color, currentColor, fadeSpeed);
		level3ResetImage.color = Color.Lerp(level3ResetImage.color, currentColor, fadeSpeed);
		level4ResetImage.color = Color.Lerp(level4ResetImage.color, currentColor, fadeSpeed);
		level5ResetImage.color = Color.Lerp(level5ResetImage.color, currentColor, fadeSpeed);
		level6ResetImage.color = Color.Lerp(level6ResetImage.color, currentColor, fadeSpeed);
		level7ResetImage.color = Color.Lerp(level7ResetImage.color, currentColor, fadeSpeed);
		level8ResetImage.color = Color.Lerp(level8ResetImage.color, currentColor, fadeSpeed);
		level9ResetImage.color = Color.Lerp(level9ResetImage.color, currentColor, fadeSpeed);
		level10ResetImage.color = Color.Lerp(level10ResetImage.color, currentColor, fadeSpeed);

		world1CompanionImage.color = Color.Lerp(world1CompanionImage.color, currentColor, fadeSpeed);
		world2CompanionImage.color = Color.Lerp(world2CompanionImage.color, currentColor, fadeSpeed);
		world3CompanionImage.color = Color.Lerp(world3CompanionImage.color, currentColor, fadeSpeed);

		// Backgrounds follow the secondary target; every other image here follows the primary one.
		worldSelectBackground.color = Color.Lerp(worldSelectBackground.color, currentColorSecondary, fadeSpeed);
		worldSelectBackgroundCompanion.color = Color.Lerp(worldSelectBackgroundCompanion.color, currentColorSecondary, fadeSpeed);
		worldSelectBackgroundReset.color = Color.Lerp(worldSelectBackgroundReset.color, currentColorSecondary, fadeSpeed);

		packSelectBackground.color = Color.Lerp(packSelectBackground.color, currentColorSecondary, fadeSpeed);

		levelPack0ButtonImage.color = Color.Lerp(levelPack0ButtonImage.color, currentColor, fadeSpeed);
		levelPack1ButtonImage.color = Color.Lerp(levelPack1ButtonImage.color, currentColor, fadeSpeed);
		levelPack2ButtonImage.color = Color.Lerp(levelPack2ButtonImage.color, currentColor, fadeSpeed);

		// Sprite renderers fade like the UI images, and pC1 also supplied startColor.
		pC1.color = Color.Lerp(pC1.color, currentColor, fadeSpeed);
		pC2.color = Color.Lerp(pC2.color, currentColor, fadeSpeed);
		pC3.color = Color.Lerp(pC3.color, currentColor, fadeSpeed);

		// Targets are picked after the fades above, so a new pack or world, or a cleared
		// fadeToDefault, takes effect on the next step.
		if (!fadeToDefault) {
			// Restores the normal fraction after a fast fade to default.
			fadeSpeed = 0.015f;
			// The menu component is looked up by name on each access, not through the stored
			// levelSelectCanvas field.
			if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack == 0) {
				// World values outside 1 to 9 match no case, so the previous targets stay in
				// place.
				switch (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world) {
				case 1:
					currentColor = levelColor1;
					currentColorSecondary = levelColor1Secondary;
					break;
				case 2:
					currentColor = levelColor2;
					currentColorSecondary = levelColor2Secondary;
					break;
				case 3:
					currentColor = levelColor3;
					currentColorSecondary = levelColor3Secondary;
					break;
				case 4:
					currentColor = levelColor4;
					currentColorSecondary = levelColor4Secondary;
					break;
				case 5:
					currentColor = levelColor5;
					currentColorSecondary = levelColor5Secondary;
					break;
				case 6:
					currentColor = levelColor6;
					currentColorSecondary = levelColor6Secondary;
					break;
				case 7:
					currentColor = levelColor7;
					currentColorSecondary = levelColor7Secondary;
					break;
				case 8:
					currentColor = levelColor8;
					currentColorSecondary = levelColor8Secondary;
					break;
				case 9:
					currentColor = levelColor9;
					currentColorSecondary = levelColor9Secondary;
					break;
				default:
					break;
				}
			} else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack == 1) {
				// Raises any world below 10 to 10 on the menu itself, so entering pack 1 from a
				// pack 0 world lands on world 10.
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world < 10)
					GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world = 10;
				
				// Worlds above 10 keep whatever targets were set earlier; only world 10 selects
				// pack 1's colours.
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 10) {
					currentColor = packColor1;
					currentColorSecondary = packColor1Secondary;
				}
			} else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack == 2) {
				// Same as pack 1 with a floor of 40, in pack 2's colours. Only world 40 sets targets here.
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world < 40)
					GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world = 40;

				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 40) {
					currentColor = packColor2;
					currentColorSecondary = packColor2Secondary;
				}
			}
		} else {
			// The fraction 0.6 closes 60% of the gap each step, so a gap of 1.0 drops to 0.4, then
			// 0.16, and is about 0.004 after six steps (0.4^6).
			currentColor = startColor;
			currentColorSecondary = startColorSecondary;
			fadeSpeed = 0.6f;
		}

	}
}
