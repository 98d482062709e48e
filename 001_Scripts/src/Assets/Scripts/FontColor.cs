using UnityEngine;

public class FontColor : MonoBehaviour {
	
	public int ColorR = 255;
	public int ColorG = 255;
	public int ColorB = 255;
	public int ColorA = 255;

	void Start () {
		Color color = new Color();
		color.r = (float)(ColorR / 255.0f);
		color.g = (float)(ColorG / 255.0f);
		color.b = (float)(ColorB / 255.0f);
		color.a = (float)(ColorA / 255.0f);
		
		renderer.material.color = color;
	}
}
