/*
 * Handles ApplyEffect by spawning BlastPrefab on every on-map cell within Radius of this object's
 * own grid cell. Each blast is sent ApplyEffect with its cell and its offset from that center. The
 * center comes from this object's transform, not from the incoming message.
 */
using UnityEngine;
using Gamelogic.Grids2;


public class ApplyInstantExplosion : MonoBehaviour {
    public Transform BlastPrefab;
    public int Radius = 1;

    private GridPoint2 center;

    private void ApplyEffect(MessageParamPair<GridPoint2, GridPoint2> param)
    {
        center = GameMap.WorldToGridPoint(this.transform.position);

        foreach (var p in GameMap.GetPointsWithinDistance(center, Radius))
        {
            ExplodePoint(p);
        }
    }

    private void ExplodePoint(GridPoint2 p)
    {
        if (!GameMap.Contains(p))
            return;

        Transform t = Instantiate(BlastPrefab);
        t.transform.position = GameMap.Cell[p].transform.position;

        var impactParams = new MessageParamPair<GridPoint2, GridPoint2>(p, p - center);

        // The spawned BlastPrefab must have an ApplyEffect receiver, because this call does not
        // pass DontRequireReceiver.
        t.SendMessage("ApplyEffect", impactParams);
    }
}
