/*
 * Fires a single projectile at the aimed point, free or for one energy depending on CostsEnergy.
 * The user's Actor is found in Start from the root hierarchy and is needed by both paths.
 */
using UnityEngine;

using Gamelogic.Grids2;

public class Pistol : MonoBehaviour
{
    public Transform ImpactPrefab;
    public string FireSoundName;

    public bool CostsEnergy = false;

    private Actor user;

    void Start()
    {
		user = transform.root.GetComponentInChildren<Actor>();
    }

    private void PaintImpactPreview(GridPoint2 point)
    {
        GameMap.Cell[point].HighLight = true;
    }

    private void Trigger(MessageParamPair<TurnAction, GridPoint2> action)
    {
        if (CostsEnergy)
            TriggerEnergy(action);
        else
            TriggerFree(action);
    }

    private void TriggerEnergy(MessageParamPair<TurnAction, GridPoint2> action)
    {
        // The request goes to the user's hierarchy as a "ConsumeResource" message, where an
        // EnergyPack grants it if enough energy remains.
        var request = new ConsumeResource("Energy", 1);
        user.SendMessage("ConsumeResource", request);
        if (request.Granted)
        {
            action.Value1 = new ActionAttackProjectile(user, action.Value2, ImpactPrefab, FireSoundName);
        }
        else
        {
            // When refused, only an error beep plays and action.Value1 is not set here.
            RenderSounds.PlaySound("ErrorBeep");
        }
    }

    private void TriggerFree(MessageParamPair<TurnAction, GridPoint2> action)
    {
        action.Value1 = new ActionAttackProjectile(user, action.Value2, ImpactPrefab, FireSoundName);
    }


}
