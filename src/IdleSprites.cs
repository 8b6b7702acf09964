/*
 * Alternates between two sprites at SwitchesPerSecond. The frame index is time scaled by that rate
 * and rounded, so at 2.5 each sprite shows for about 0.4 s.
 */
using UnityEngine;
using System;

public class IdleSprites : MonoBehaviour {

    public float SwitchesPerSecond = 2.5f;
    SpriteRenderer rend;
    public Sprite Frame1;
    public Sprite Frame2;
    float offset;

	// Use this for initialization
	void Start () {
        rend = GetComponent<SpriteRenderer>();
        // A random start offset keeps several instances from switching in step.
        offset = UnityEngine.Random.Range(0f, .99f);
	}
	
	// Update is called once per frame
	void Update () {
        int frame = Mathf.RoundToInt((Time.time + offset) * SwitchesPerSecond);
        if ((frame % 2) == 0)
            rend.sprite = Frame1;
        else
            rend.sprite = Frame2;
	}
}
