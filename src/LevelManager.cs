using UnityEngine;

/// <summary>
/// Starts the level that the selection screen saved as LevelNo by activating its root.
/// </summary>
public class LevelManager : MonoBehaviour {

	public GameObject[] levels;

	void Start () {
		levels [PlayerPrefs.GetInt ("LevelNo", 1) - 1].SetActive (true);
	}
}
