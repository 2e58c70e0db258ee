using UnityEngine;

[AddComponentMenu("Image Effects/Displacement/Twirl")]
[ExecuteInEditMode]
public class TwirlEffect : ImageEffectBase
{
    public Vector2 radius = new Vector2(0.3f, 0.3f);
    public float angle = 50;
    public Vector2 center = new Vector2(0.5f, 0.5f);

	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// Fields are passed through every frame, so inspector edits show at once, even in edit
		// mode.
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
