using UnityEngine;

/// <summary>
/// Sits on "Main Camera". UniversalControls points player at the companion or at Liquid 0 when
/// control switches. The camera follows it in x and y and keeps its own z.
/// </summary>
public class FollowPlayer : MonoBehaviour {
	public Transform player;

	public void LateUpdate () {
		if (player) {
			transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
		}
	}
}
