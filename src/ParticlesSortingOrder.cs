/*
 * Sets this object's renderer sorting layer and order once at Start, from inspector values.
 */
using UnityEngine;

public class ParticlesSortingOrder : MonoBehaviour {

	public string sortingLayerName;
	public int sortingOrder;
	void Start ()
	{
		renderer.sortingLayerName = sortingLayerName;
		renderer.sortingOrder = sortingOrder;
	}
}
