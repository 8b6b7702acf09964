/*
 * On each EndTurn message, turns this object about Z to face the object named "Player(Clone)",
 * which is looked up once at Start.
 */
using UnityEngine;

public class LookAtPlayerOrtho : MonoBehaviour
{
	Transform player;
	public string DEBUG = "";

	void Start()
	{
		GameObject obj = GameObject.Find("Player(Clone)");
		player = obj == null ? null : obj.transform;
	}

	void EndTurn()
	{
		RotateToPlayer();
	}

	void RotateToPlayer()
	{
		if (player == null)
			return;

		float angle = GetAngleToPlayer();
		transform.eulerAngles = new Vector3(0, 0, angle);
	}

	float GetAngleToPlayer()
	{
		Vector2 offset = player.position - transform.position;
		if (offset.magnitude == 0)
			return 0;

		float x = offset.x;
		float y = offset.y;
		// Atan2(x, y) measures from +Y and is negated here, so an offset of (1,0) gives -90, which
		// becomes 270.
		float angle = Mathf.Atan2(x, y) * -180f / Mathf.PI;
		return (angle + 360) % 360;
	}
}
