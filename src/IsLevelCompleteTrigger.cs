using UnityEngine;

/// <summary>
/// The trigger at the end of a level; the game-over screen shows its instruction box once the
/// horse has reached it.
/// </summary>
public class IsLevelCompleteTrigger : MonoBehaviour
{
	public static bool isLevelCompleteCollide;
}
