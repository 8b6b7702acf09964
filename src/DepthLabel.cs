/*
 * Rewrites the depth label every frame, e.g. "Level 3" at depth 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class DepthLabel : MonoBehaviour
{

    public Text DepthText;

    void Update()
    {
        DepthText.text = "Level " + GameController.CurrentDepth;
    }

}
