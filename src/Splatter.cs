/*
 * Moves a spawned drop along a random-height arc with sideways drift, and destroys it once it
 * sinks 0.15 below its start.
 */
using UnityEngine;

public class Splatter : MonoBehaviour {
	public float Height;
	public float Floor;
	public float UpTime = 0.5f;
	public float XVel;
	private float startTime;
	private Vector3 startPos;
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		startTime = Time.time;
		Floor = transform.position.y - 0.15f;
		Height = Random.Range (0.05f, 0.25f);
		XVel = Random.Range(-XVel, XVel);
		transform.localScale *= Random.Range(1 - Mathf.Abs(XVel), 1.4f);
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < Floor) {
			Destroy(this.gameObject);
			return;
		}
		float elapsedTime = Time.time - startTime;
		float pct = elapsedTime / UpTime;
		// The offset is 0 at pct 0, peaks at Height when pct is 0.5, and turns negative past pct
		// 1, carrying the drop down to Floor.
		Vector3 verticalOffset = new Vector3(0, Height * (-Mathf.Pow(2 * pct - 1, 2) + 1), 0);
		transform.position = startPos + verticalOffset + XVel * elapsedTime * new Vector3(1, 0, 0);
	}
}
