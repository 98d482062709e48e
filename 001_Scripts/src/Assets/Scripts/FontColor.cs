/*
 * At start, sets the renderer material's color once from four integer channel fields on a 0–255
 * scale.
 */
using UnityEngine;

public class FontColor : MonoBehaviour {
	
	public int ColorR = 255;
	public int ColorG = 255;
	public int ColorB = 255;
	public int ColorA = 255;

	void Start () {
		Color color = new Color();
		// Dividing by 255.0f makes the division float, so 128 becomes about 0.5 rather than 0.
		color.r = ColorR / 255.0f;
		color.g = ColorG / 255.0f;
		color.b = ColorB / 255.0f;
		color.a = ColorA / 255.0f;
		
		renderer.material.color = color;
	}
}
