/*
 * Holds action and rescue counts; instance stays null until Start runs.
 */
using UnityEngine;

public class Scoreboard : MonoBehaviour
{
    public static Scoreboard instance;

    public int ActionsRemaining;
    public int Rescues;

    void Start()
    {
        instance = this;
    }
}
