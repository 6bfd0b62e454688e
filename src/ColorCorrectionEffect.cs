/*
 * Camera image effect that gives the ramp texture to the material from ImageEffectBase as _RampTex
 * and draws each rendered frame through that material.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase {
	public Texture textureRamp;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {

		material.SetTexture("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}
