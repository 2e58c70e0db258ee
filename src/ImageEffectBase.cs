using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {

	public Shader shader;

	private Material m_Material;

	// Called when start
	protected virtual void Start () {
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!shader || !shader.isSupported)
			enabled = false;
	}
	
	// Create material used by effect, on demand
	protected Material material {
		get {
			// The material is hidden and never saved with the scene. It is destroyed in OnDisable
			// and rebuilt here the next time it is used.
			if (m_Material == null) {
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

	// Remove the material when disabled  
	protected virtual void OnDisable() {
		if (m_Material)
			DestroyImmediate(m_Material);
	}
}
