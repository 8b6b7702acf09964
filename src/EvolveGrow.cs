/*
 * Applies a one-time evolution; once the evolved flag is set, further Evolve calls do nothing. It
 * raises both maximum and current hit points by ExtraHp, plays a sound and scales the object up,
 * and afterwards Describe adds an Evolved note.
 */
using UnityEngine;

public class EvolveGrow : MonoBehaviour
{
    public float BigSize = 1.65f;
    public int ExtraHp = 1;
    private Vector3 startScale;
    private bool evolved;

    // Use this for initialization
    void Start()
    {
        startScale = transform.localScale;
    }

    void Evolve()
    {
        if (!evolved) {
            evolved = true;
            Actor a = GetComponent<Actor>();
            a.MaxHitPoints += ExtraHp;
            a.HitPoints += ExtraHp;
            RenderSounds.PlaySound("EnemyEvolve");
            // Scaling from the saved start scale rather than the current one fixes the size at
            // BigSize times the original, e.g. a scale of 1 becomes 1.65.
            transform.localScale = startScale * BigSize;
        }
    }

    void Describe(Description d)
    {
        if (evolved)
            d.AddExtra("\n<color=orange><b>Evolved</b></color> (ate energy)");
    }

}
