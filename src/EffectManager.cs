/*
 * Plays particle effects at given positions through one scene-wide instance. Explosions rotate
 * through a fixed array so several can overlap, while the coin effect reuses a single object and
 * restarts it on each call.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
    public static EffectManager instance = null;
    public GameObject[] bomps;
    public GameObject coinEffect;
    private int bompIndex;

    /// <summary>
    /// The first instance is kept, and any later copy destroys its own GameObject.
    /// </summary>
    void Awake(){
        if( instance == null)
            instance = this;
        else if( instance != this){
            Destroy(gameObject);
        }
    }

    public void showBomp(Vector3 pos){
        // Round robin: with three entries the index goes 1, 2, 0, 1. Because bompIndex starts at
        // 0, the first call uses entry 1. An empty array leaves index 0 out of range.
        bompIndex = _getNextIndex(bompIndex,bomps.Length);
        GameObject bomp = bomps[bompIndex];

        // Switching the object off and on, then calling Clear(true) and Play, restarts an effect
        // still running from an earlier call.
        bomp.SetActive(false);
        bomp.renderer.enabled = false;
        bomp.transform.position = pos;
        bomp.SetActive(true);
        bomp.renderer.enabled = true;
        var par = bomp.GetComponent<ParticleSystem>();
        par.renderer.sortingLayerName = "Foreground";
        par.Clear(true);
        par.Play(); 
    }

    public void showCoinEffect(Vector3 pos){
        coinEffect.SetActive(false);
        coinEffect.renderer.enabled = false;
        coinEffect.transform.position = pos;
        coinEffect.SetActive(true);
        coinEffect.renderer.enabled = true;
        var par = coinEffect.GetComponent<ParticleSystem>();
        par.Clear(true);
        par.Play(); 
    }

    private int _getNextIndex(int currentIndex, int total){
        int nextIndex = 0;
        if( currentIndex < total -1)
            nextIndex = currentIndex +1;
        else
            nextIndex = 0;
        return nextIndex;
    }
}
