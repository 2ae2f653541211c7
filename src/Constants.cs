/*
 * Keeps game-wide flags and counters as static fields so any script can read or set them without
 * holding a reference. Start resets every field to false or zero each time an object carrying this
 * component starts, so values that other scripts set earlier are overwritten.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
    public static bool gamePause = false;
    public static int rateuscounter;
    public static bool BikeCrash;
    public static bool wrongwaycheck;
    public static bool enemyhit;
    public static bool enemyremoved;
    public static bool AllcoinPicked;

    public static bool dialogeanimCompletion;
    public static bool gameplaynow;
    public static int laps;

    public static bool tutorial;

    public static bool gameStart;
    void Start()
    {
        gameplaynow = false;
        gamePause = false;
        rateuscounter = 0;
        BikeCrash = false;
        wrongwaycheck = false;
        enemyhit = false;
        enemyremoved = false;
        AllcoinPicked = false;
        dialogeanimCompletion = false;
        gameStart = false;
        laps = 0;
        tutorial = false;
        Debug.Log("game start value in constants : " + Constants.gameStart);
    }


    void Update()
    {

    }
}
