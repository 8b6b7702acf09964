/*
 * Spawns DropCount splatters at this object's position, each from a prefab drawn by ListHelper,
 * then destroys this spawner within the same Start call.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplatterDrop : MonoBehaviour {
    public List<Transform>  SplatterPrefabs;
    public int DropCount = 6;
    // Use this for initialization
    void Start () {
        for(int i=0; i<DropCount; i++){
            DropSplat();
        }
        Destroy(this.gameObject);
    }

    void DropSplat(){
        Transform nextSplat = ListHelper.DrawFromAtRandom(SplatterPrefabs);
        // A null draw skips that drop.
        if(nextSplat == null) return;
        Transform drop = Instantiate(nextSplat);
        drop.position = this.transform.position;
    }
}
