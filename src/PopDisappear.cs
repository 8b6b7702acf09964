/*
 * Grows the object linearly for LifeTime seconds, then destroys it.
 */
using UnityEngine;

public class PopDisappear : MonoBehaviour
{
    public float LifeTime;
    public float PopSize;
    float startTime;
    Vector3 startScale;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
        startScale = this.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - startTime > LifeTime)
        {
            Destroy(gameObject);
        }
        else
        {
            // Scale rises from the start scale to 1 + PopSize times it; with PopSize 0.5, halfway
            // through LifeTime the object is 1.25 times its start size.
            transform.localScale = startScale * (1f +  PopSize * (Time.time - startTime) / LifeTime);
        }
    }

}
