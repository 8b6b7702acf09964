/*
 * Each frame while the game runs, finds the map cell under the mouse, moves a highlight onto it
 * and fills a label with what the cell holds. Text is gathered by sending "Describe" with a
 * Description object to the cell's actor and contents; objects without that method are skipped.
 */
using UnityEngine;

using UnityEngine.UI;

public class CellInfo : MonoBehaviour
{
    public Text ActorLabel;

    public Transform CellHighlight;

    public void Update()
    {
        if (!GameController.Instance.isGameRunning())
            return;

        HighlightCell(GameMap.GetCellAtWorld(MousePosition()));
    }

    private Vector2 MousePosition()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    private void HighlightCell(GameCell cell)
    {
        // With no cell under the mouse, the highlight is hidden and the label is cleared.
        if (cell == null)
        {
            CellHighlight.gameObject.SetActive(false);
            ActorLabel.text = string.Empty;
            return;
        }
        CellHighlight.gameObject.SetActive(true);
        CellHighlight.position = cell.transform.position;
        BuildDescription(cell);
    }

    private void BuildDescription(GameCell cell)
    {
        var mainDesc = new Description();
        if (cell.HasActor())
            cell.Actor.SendMessage("Describe", mainDesc, SendMessageOptions.DontRequireReceiver);
        ActorLabel.text = mainDesc.GetText();

        var extras = new Description();
        var extraString = string.Empty;
        if (cell.HasContents())
        {
            foreach (var content in cell.GetContents())
            {
                if (content != null)
                    content.SendMessage("Describe", extras, SendMessageOptions.DontRequireReceiver);
            }
            // Each content entry is forced onto its own line, and a newline separates them from
            // the actor text only when that text is non-empty.
            extraString = (ActorLabel.text == string.Empty ? string.Empty : "\n") + extras.GetText(true);
        }
        ActorLabel.text += extraString;
    }


}
