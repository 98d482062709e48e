/*
 * At start, tints the material once from four float channel fields given on a 0–255 scale.
 */
using UnityEngine;

public class StaticImgColor : MonoBehaviour {
	
	public float ColorR = 255;
	public float ColorG = 255;
	public float ColorB = 255;
	public float ColorA = 255;
	
	void Start () {
		Color color = Color.white;
		// Each channel is divided down to Unity's 0–1 range, so 255 becomes 1.
		color.r = ColorR / 255.0f;
		color.g = ColorG / 255.0f;
		color.b = ColorB / 255.0f;
		color.a = ColorA / 255.0f;
		
		transform.renderer.material.color = color;
	}
}
