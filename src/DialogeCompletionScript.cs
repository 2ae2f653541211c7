using UnityEngine;
using UnityEngine.UI;

public class DialogeCompletionScript : MonoBehaviour
{
    public LevelManager manager;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Sets the flag that ArmyJeepFire checks before allowing fire.
    /// </summary>
    public void CompleteAnimation()
    {
        Constants.gameStart = true;
    }
}
