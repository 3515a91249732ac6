/*
 * Animates a water surface by rescaling two water texture layers on sine and cosine cycles. It
 * also shifts a light texture to follow the sun as seen from the camera. FixedTimer ticks drive
 * the updates, which do nothing when there is no renderer.
 */
using UnityEngine;

public class UnderWater : MonoBehaviour
{
	public Transform cam;
	public Transform sun;
	public float wavesizespeed = 0.3f;
	public float wavesizespeed2 = 0.4f;
	public float wavetile1 = 20f;
	public float wavetile2 = 18f;
	public float tilescale1 = 0.1f;		
	public float tilescale2 = 0.1f;
	
	private Material material;
	private float wavescale1;
	private float wavescale2;
	private Transform goTransform;
	private Vector2 planeSize;
	
	private float time;
	
	private void Start()
	{
		if(renderer != null)
		{
			material = renderer.sharedMaterial;
			planeSize.x = renderer.bounds.size.x;
			planeSize.y = renderer.bounds.size.z;
		}
		
		// Wave amplitude: with the defaults 20 × 0.1, layer one scales between 18 and 22.
		wavescale1 = wavetile1 * tilescale1;
		wavescale2 = wavetile2 * tilescale2;
		goTransform = gameObject.transform;		
		
		FixedTimer timer = Timer.Create<FixedTimer>(this.gameObject);
		timer.OnTick += OnTimerTick;
	}
	
	private void OnTimerTick(Timer t, float deltaTime)
	{
		if(material == null)
			return;
		
		time += deltaTime;
		
		float scale1 = wavetile1 + wavescale1 * Mathf.Sin(wavesizespeed * time);
		// The offset (1 − scale) / 2 keeps the tiled texture centred as it scales; a scale of 20
		// gives −9.5.
		float offset1 = (1f - scale1) / 2f;
		float scale2 = wavetile2 + wavescale2 * Mathf.Cos(wavesizespeed2 * time);
		float offset2 = (1f - scale2) / 2f;
		
		material.SetTextureScale("_WaterTex", Vector2.one * scale1);
		material.SetTextureOffset("_WaterTex", Vector2.one * offset1);
		material.SetTextureScale("_WaterTex2", Vector2.one * scale2);
		material.SetTextureOffset("_WaterTex2", Vector2.one * offset2);
		
		material.SetTextureOffset("_LightTex", moveLight());
	}
	
	private Vector2 moveLight()
	{
		Vector2 lightOffset = new Vector2();
		// Fraction of the way from camera to sun at which that line reaches the plane's height:
		// camera at y 0, sun at 10 and plane at 5 give 0.5. Equal camera and sun heights divide by
		// zero.
		float ratio = (goTransform.position.y - cam.position.y) / (sun.position.y - cam.position.y);
		Vector3 direction = ratio * (sun.position - cam.position) + cam.position - goTransform.position;
		
		// Dividing by the plane's world size turns the offset into texture units.
		lightOffset.x = -direction.x / planeSize.x;
		lightOffset.y = direction.z / planeSize.y;
		return lightOffset;
	}
}
