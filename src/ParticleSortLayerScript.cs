using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour {

    public string sortingLayerName;
    public int sortingOrder;

	// Use this for initialization
	void Start () {
        // Set once at start, so inspector changes made later do not reach the renderer.
        this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
