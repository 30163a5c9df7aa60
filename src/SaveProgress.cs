using UnityEngine;

/// <summary>
/// Sits on the "Save Progress" object and holds the unlock counters of the three packs.
/// SaveDataWriter passes these fields through JsonUtility by name, so they must match its SP
/// struct.
/// </summary>
public class SaveProgress : MonoBehaviour {
	public int levelUnlock;
	public int levelUnlockCompanion;
	public int levelUnlockReset;
}
