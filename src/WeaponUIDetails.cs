/*
 * Holds a weapon's panel image, title, cost text and long description; weapons rewrite Cost as
 * their ammo or loaded state changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponUIDetails : MonoBehaviour
{

    public Sprite Sprite;
    public string Title;
    public string Cost;
    [TextAreaAttribute(3, 10)]
    public string LongDescription;

}
