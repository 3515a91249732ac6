/*
 * Animates a water surface by rescaling two texture layers of its shared material on sine and
 * cosine cycles, driven by FixedTimer ticks. It uses the same scheme as UnderWater, without the
 * light texture.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
	public float wavesizespeed = 0.4f;
	public float wavesizespeed2 = 0.8f;
	public float wavetile1 = 20f;
	public float wavetile2 = 40f;
	public float tilescale1 = 0.1f;		
	public float tilescale2 = 0.1f;
	
	private Material material;
	private float wavescale1;
	private float wavescale2;
	
	private float time;
	
	private void Start()
	{
		if(renderer != null)
		{
			material = renderer.sharedMaterial;
		}
		
		// With the defaults, layer one swings between 18 and 22 and layer two between 36 and 44.
		wavescale1 = wavetile1 * tilescale1;
		wavescale2 = wavetile2 * tilescale2;
		
		FixedTimer timer = Timer.Create<FixedTimer>(this.gameObject);
		timer.OnTick += OnTimerTick;
	}
	
	private void OnTimerTick(Timer t, float deltaTime)
	{
		if(material == null)
			return;
		
		time += deltaTime;
		
		float scale1 = wavetile1 + wavescale1 * Mathf.Sin(wavesizespeed * time);
		// Recentres each layer with offset (1 − scale) / 2, so a scale of 40 gives −19.5.
		float offset1 = (1f - scale1) / 2f;
		float scale2 = wavetile2 + wavescale2 * Mathf.Cos(wavesizespeed2 * time);
		float offset2 = (1f - scale2) / 2f;
		
		material.SetTextureScale("_WaterTex", Vector2.one * scale1);
		material.SetTextureOffset("_WaterTex", Vector2.one * offset1);
		material.SetTextureScale("_WaterTex2", Vector2.one * scale2);
		material.SetTextureOffset("_WaterTex2", Vector2.one * offset2);
		
	}
}
