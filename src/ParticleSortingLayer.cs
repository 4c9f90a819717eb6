/*
 * At start, puts the assigned particle system's renderer on the Default sorting layer.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {
    [SerializeField]
    private ParticleSystem particleSystem;

	private string _sortingLayerName="Default";
	void Start () {
		particleSystem.GetComponent<Renderer> ().sortingLayerName = _sortingLayerName;
	}
}
