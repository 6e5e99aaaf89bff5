/*
 * Implements SortingLayer by reading and writing the sorting layer name and order of the Renderer
 * on the same object, fetched on every access.
 */
using UnityEngine;

public class RendererLayer : SortingLayer {
	public override string Label {
		get { return GetComponent<Renderer>().sortingLayerName; }
		set { GetComponent<Renderer>().sortingLayerName = value; }
	}

	public override int Order {
		get { return GetComponent<Renderer>().sortingOrder; }
		set { GetComponent<Renderer>().sortingOrder = value; }
	}
}
