/*
 * Swaps the sprite shown by this object's SpriteRenderer between an idle image and a moving image,
 * chosen by the string passed to Animate.
 */
using UnityEngine;

public class AnimateMove : MonoBehaviour
{
    public Sprite IdleSprite;
    public Sprite MovingSprite;
    private SpriteRenderer rend;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<SpriteRenderer>();
    }

    void Animate(string anim)
    {
        // Any string other than "Idle" or "Move" leaves the current sprite unchanged.
        if (anim == "Idle")
        {
            rend.sprite = IdleSprite;
        }

        else if (anim == "Move")
        {
            rend.sprite = MovingSprite;
        }
    }
}
