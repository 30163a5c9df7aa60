/*
 * At start, sets the Color Lerper sprite material's _Color to white and assigns that material as
 * the Metaball Camera effect's cut-out material.
 */
using UnityEngine;

public class PlayerMetaballColorSetup : MonoBehaviour {
	void Start() {
		GameObject.Find ("Color Lerper").GetComponent<SpriteRenderer> ().material.SetColor ("_Color", Color.white);
		GameObject.Find ("Metaball Camera").GetComponent<UnityStandardAssets.ImageEffects.MetaballEffect> ().CutOutMaterial = GameObject.Find ("Color Lerper").GetComponent<SpriteRenderer> ().material;
	}
}
