/*
 * Abstract name-and-order pair that RendererLayer maps onto a Renderer's sorting settings.
 */
using UnityEngine;

public abstract class SortingLayer : MonoBehaviour {
	public abstract string Label { get; set; }
	public abstract int Order { get; set; }
}
