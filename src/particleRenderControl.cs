/*
 * Destroys the object after 3 s. It puts every child ParticleRenderer on the Player sorting layer
 * at order 10 so the particles sort within that layer.
 */
using UnityEngine;

public class particleRenderControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(gameObject,3);
		ParticleRenderer[] _particles=GetComponentsInChildren<ParticleRenderer>();
		foreach(ParticleRenderer particleRenderer in _particles){
			particleRenderer.sortingLayerName="Player";
			particleRenderer.sortingOrder=10;
		}
		
		
		
	}
	
}
