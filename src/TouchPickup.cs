/*
 * Offers itself to whatever touches it. Once the offer is taken, it queues a render that spawns
 * the optional effect prefab and destroys the pickup. Pickups with a TurnsLifetime also expire on
 * their own.
 */
using UnityEngine;

public class TouchPickup : MonoBehaviour
{
    public Transform OnPickupFXPrefab;
    public string PickupType;
    private int spawnedTurn;
    public int TurnsLifetime = -1;

    private void Start()
    {
        this.spawnedTurn = TurnBasedGameLoop.instance.TurnCount;
    }

    private void Update()
    {
        // A TurnsLifetime of -1 means no expiry. Otherwise, a pickup spawned on turn 10 with
        // TurnsLifetime 3 is destroyed once the turn count reaches 14.
        if (this.TurnsLifetime != -1 && TurnBasedGameLoop.instance.TurnCount > this.spawnedTurn + this.TurnsLifetime)
        {
            Destroy(gameObject);
        }
    }

    private void Touch(GameObject target)
    {
        PickupOffer o = new PickupOffer(this.PickupType, gameObject);
        // The receiver signals acceptance by setting Taken on the offer, which is read right after
        // the message returns.
        target.SendMessage("Pickup", o, SendMessageOptions.DontRequireReceiver);
        if (o.Taken)
        {
            this.RenderPickupFX();
            
        }
    }
    private void RenderPickupFX()
    {
        Render render = new EmptyRender(0.001f, -1f);
        render.AddTrigger(new RenderTrigger(delegate
        {
            if (this.OnPickupFXPrefab != null)
            {
                Instantiate(this.OnPickupFXPrefab, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
            }
            // Calls the parameterless Destroy below, which destroys the whole game object, not
            // just this component.
            this.Destroy();
        }, 0f));
        RenderPipeline.Render(render);
    }
    private void Destroy()
    {
        Destroy(gameObject);
    }
}
