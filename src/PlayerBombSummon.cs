/*
 * Spawns the bomb prefab 1.5 units above this object. It does so only when no explosion clone
 * exists or the existing one is already fading.
 */
using UnityEngine;

public class PlayerBombSummon : MonoBehaviour {

	public GameObject playerBomb;
	public static float yExtraHeight = 1.5f;

	public void Summon () {
		// "(Clone)" is the suffix Unity adds to instantiated copies' names.
		if (GameObject.Find ("Player Bomb Explosion(Clone)")) {
			if (GameObject.Find ("Player Bomb Explosion(Clone)").GetComponent<PlayerBombExplosion> ().fading) {
				Instantiate(playerBomb, new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y + yExtraHeight, 0f), Quaternion.identity);
			}
		} else {
			Instantiate(playerBomb, new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y + yExtraHeight, 0f), Quaternion.identity);
		}
	}
}
