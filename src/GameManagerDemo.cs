using UnityEngine;

/// <summary>
/// Holds the level's win and lose panels.
/// </summary>
public class GameManagerDemo : MonoBehaviour
{
	public static GameManagerDemo Instance;
	public GameObject WinPanel;
	public GameObject LosePanel;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		// Win and lose set Time.timeScale to 0, so it is restored when a level loads.
		Time.timeScale = 1;
	}
}
