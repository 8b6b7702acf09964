/*
 * Flies a projectile sprite in a straight line from start to end, leaving smoke puffs, then spawns
 * the impact prefab. The duration is the distance divided by the game loop's ProjectileSpeed, and
 * the next render may start immediately. Initialize spawns a muzzle flare and the projectile.
 * RenderProgress moves the projectile, and at progress 1 destroys it and spawns the impact prefab
 * on the impact cell. That prefab receives ApplyEffect with the impact cell as both values of the
 * pair.
 */
using UnityEngine;

using Gamelogic.Grids2;

public class ProjectilAttackRender : Render
{
    public ProjectilAttackRender(Vector2 start, Vector2 end, 
                                 GridPoint2 impactPoint, 
                                 Transform impactPrefab,
                                 float speed = 7.68f) : base ()
    {
        startPoint = start;
        endPoint = end;
        this.impactPoint = impactPoint;
        this.impactPrefab = impactPrefab;

        // For example, a distance of 2 at a ProjectileSpeed of 8 gives 0.25.
        renderDuration = (endPoint - startPoint).magnitude / TurnBasedGameLoop.instance.ProjectileSpeed;
        nextRenderDelay = 0.0f;

        AddTrailTriggers();
    }

    private void AddTrailTriggers()
    {
        Object trailObj = Resources.Load("SmokeTrail");

        float angle = GetAngle();

        var w = 0.12f;
        var dist = (endPoint - startPoint).magnitude;
        var urdist = dist - w;
        // The trail is inset by half a puff width at each end. With dist 0.6 and w 0.12: urdist is
        // 0.48 and num is 4, giving five puffs from 0.06 to 0.54 along the line, fired at progress
        // 0, 0.25, 0.5, 0.75 and 1.
        var start = startPoint + ((endPoint - startPoint) * ((w / 2f) / dist));
        var end = startPoint + ((endPoint - startPoint) * ((dist - w / 2f) / dist));

        var num = Mathf.FloorToInt(urdist / w);

        // Shots shorter than two puff widths (dist under 0.24) make num 0 and get no trail. This
        // also keeps the division by num below from hitting zero.
        if (num == 0)
            return;

        for (int i = 0; i <= num; i++)
        {
            // pos and prog are declared inside the loop, so each trigger's lambda captures its own
            // values.
            var pos = start + (end - start) * i / num;
            var prog = ((float)i / num);

            AddTrigger(
                new RenderTrigger(() => {
                    Object.Instantiate(trailObj, pos, Quaternion.Euler(new Vector3(0, 0, angle)));
                }, prog));
        }
    }

    public override void Initialize()
    {
        // The muzzle flare sits 0.12 units from the start along the firing direction.
        var to = startPoint + (.12f * ((endPoint - startPoint).normalized));

        Object.Instantiate(Resources.Load(MuzzleFlarePrefabName),
                           to,
                           Quaternion.identity);
        
        proj = 
            ((GameObject)Object.Instantiate(Resources.Load(ProjectilePrefabName), 
                                            startPoint, 
                                            Quaternion.identity)).transform;

        proj.localEulerAngles = 
            new Vector3(0, 0, GetAngle());
    }

    private float GetAngle()
    {
        return Mathf.Atan2(endPoint.y - startPoint.y, 
                           endPoint.x - startPoint.x) * Mathf.Rad2Deg;
    }


    public override void RenderProgress(float progressFactor)
    {
        if (proj == null)
            return;

        proj.position = startPoint + ((endPoint - startPoint) * progressFactor);

        // The impact happens only on a call whose progress is exactly 1.
        if (progressFactor == 1)
        {
            Object.Destroy(proj.gameObject);
            Explode();
        }
    }

    private void Explode()
    {
        Transform expl = SpawnActor.SpawnPrefabAt(impactPrefab, impactPoint);

        expl.SendMessage("ApplyEffect", 
                         new MessageParamPair<GridPoint2, GridPoint2>(impactPoint, impactPoint),
                         SendMessageOptions.DontRequireReceiver);
    }

    string ProjectilePrefabName = "FlameShotLong";
    string MuzzleFlarePrefabName = "RedSpark";

    private Vector2 startPoint; 
    private Vector2 endPoint;
    private Transform proj;
    private Transform impactPrefab;
    private GridPoint2 impactPoint;
}
