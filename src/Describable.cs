using UnityEngine;


/// <summary>
/// Describable classes allow game objects to provide descriptions of 
/// themselves for the details displayed in the info box. 
/// </summary>
public class Describable : MonoBehaviour
{

    [TextAreaAttribute(5, 10)]
    public string Description;

    public bool MainDescription = true;

    void Describe(Description d)
    {
        var desc = Description;
        // An empty Description falls back to the object's name, so the label is never blank for
        // it.
        if (desc == string.Empty)
            desc = transform.name;
        // Main text sorts before every extra in Description.GetText.
        if (MainDescription)
            d.AddMain(desc);
        else
            d.AddExtra(desc);
    }

}
