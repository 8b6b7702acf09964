using UnityEngine;

public class UIShowForLevel : MonoBehaviour {
	public int LevelToShowOn = 1;
	private SpriteRenderer rend;
	
	// Use this for initialization
	void Start () {
		rend = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the sprite follows the current level number.
		if (GameController.Instance.LevelNum == LevelToShowOn) {
			rend.enabled = true;
		} else {
			rend.enabled = false;
		}
	
	}
}
