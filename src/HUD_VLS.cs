/*
 * Draws an IMGUI readout of the static Light2D counters, in edit mode as well as play mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class HUD_VLS : MonoBehaviour {
	public Vector2 position = new Vector2(0,0);

	private void OnGUI () {
		// Position is a fraction of screen size, so (0.5, 0) puts the area's top-left at mid-width
		// on the top edge.
		GUILayout.BeginArea (new Rect ( Screen.width * position.x, Screen.height * position.y, 200, 400));
			GUILayout.Label ("Lights Rendered: \t\t" + (Light2D.TotalLightsRendered).ToString ());
			GUILayout.Label ("Light Mesh Updates: \t" + (Light2D.TotalLightsUpdated).ToString ());
		GUILayout.EndArea ();
	}
}
