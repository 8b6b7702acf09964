/*
 * Rewrites the rescue and action counters from the Scoreboard singleton every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextFields : MonoBehaviour {
    public Text ActionsText;
    public Text RescuesText;

    void Update(){
        RescuesText.text = "Rescues: " + Scoreboard.instance.Rescues;
        ActionsText.text = "Actions: " + Scoreboard.instance.ActionsRemaining;
    }
}
