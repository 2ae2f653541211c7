using UnityEngine;

/// <summary>
/// Shows the level-complete or level-failed panel; completing opens the next level for selection.
/// </summary>
public class GameCompleteScript : MonoBehaviour {

	public GameObject levelCompletePanel, levelFailPanel;

	public void LevelComp () {
		levelCompletePanel.SetActive (true);
		// The selection screen shows levels up to UnLockedLevels, so finishing LevelNo opens the next one.
		if (PlayerPrefs.GetInt ("UnLockedLevels") < PlayerPrefs.GetInt ("LevelNo") + 1) {
			PlayerPrefs.SetInt ("UnLockedLevels", PlayerPrefs.GetInt ("LevelNo") + 1);
			PlayerPrefs.Save ();
		}
	}

	public void LevelFail () {
		levelFailPanel.SetActive (true);
	}
}
