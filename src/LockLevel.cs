using UnityEngine;

public class LockLevel : MonoBehaviour {
	
	// The counts of worlds and of levels in each world that collision.UnlockLevels walks.
	public static int worlds=2;
	public static int levels=4;
}
