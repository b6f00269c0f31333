/*
 * Applies the inspector's sorting layer and order to this MeshRenderer once at Start, so it layers
 * among 2D sprites.
 */
using UnityEngine;

public class MeshSortingOrder : MonoBehaviour {

	public string sortingLayerName;
	public int sortingOrder;

	private MeshRenderer rend;

	void Start ()
	{
		rend = GetComponent<MeshRenderer> ();
		rend.sortingLayerName = sortingLayerName;
		rend.sortingOrder = sortingOrder;
	}
	
}
