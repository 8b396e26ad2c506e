/*
 * Puts the attached particle system on the Default sorting layer at order 2 on start.
 */
using UnityEngine;

public class SpriteForeParticle : MonoBehaviour {
    void Start() {
        particleSystem.renderer.sortingLayerName = "Default";
        particleSystem.renderer.sortingOrder = 2;
    }
}
