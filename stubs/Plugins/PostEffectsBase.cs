// Stand-in for the image-effect base class PostEffectsBase: it makes the effect's material from its
// shader and reports the effect supported; nothing is rendered.
using UnityEngine;

public class PostEffectsBase : MonoBehaviour
{
	protected Material CheckShaderAndCreateMaterial(Shader shader, Material material)
	{
		if (material != null && material.shader == shader)
			return material;
		return new Material(shader);
	}

	protected bool CheckSupport(bool needDepth)
	{
		return true;
	}
}
