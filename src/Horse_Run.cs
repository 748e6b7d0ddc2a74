using UnityEngine;

/// <summary>
/// The horse's run. Only the shared state that the gallery, pause and game-over scripts read and
/// write is here; the gameplay that sets it is not part of this project.
/// </summary>
public class Horse_Run : MonoBehaviour
{
	public static bool isLevel1;
	public static bool isLevel2;
	public static bool isLevel3;
	public static bool isLevel4;
	public static bool gameStart;
	public static bool IsGameOver;
	public static bool IsCongrulations;
	public static bool GameOverGUI;
	public static int minutes;
	public static int seconds;
	public static int isFalutValue;
	public static int currentCash;
}
