/*
 * Each frame rotates the root transform about Z so its up axis points at the mouse. It uses the
 * same angle formula as CombatLib.RotateToFace but rounds to whole degrees, and DEBUG holds the
 * last direction and angle as text.
 */
using UnityEngine;

public class FaceMouse : MonoBehaviour
{
    public string DEBUG = string.Empty;
	
	// Update is called once per frame
	void Update ()
    {
        RotateToFacing();
	}


    void RotateToFacing()
    {
        Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 dir = mouse - (Vector2)transform.root.position;
        DEBUG = string.Empty + dir;
        // A zero direction leaves the rotation unchanged.
        if(dir.magnitude == 0)
        {
            return;
        }
        float x = dir.x;
        float y = dir.y;
        float angle = Mathf.RoundToInt(Mathf.Atan2(x, y) * -180 / Mathf.PI);
        DEBUG += ", " + angle;
        transform.root.eulerAngles = new Vector3(0f, 0f, angle);
    }
}
