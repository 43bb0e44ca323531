/*
 * After the camera renders, draws a full-screen quad that writes only the alpha channel, at 1. The
 * material is built once from the inline shader text, and each of its passes is drawn.
 */
using UnityEngine;

public class ZCameraPostBehaviour : MonoBehaviour {
	private Material mat;
	void OnPostRender() {
		if (!mat)
			mat = new Material("Shader \"Hidden/SetAlpha\" {SubShader {    Pass {        ZTest Always Cull Off ZWrite Off        ColorMask A        Color (1,1,1,1)    }}}");
 
		GL.PushMatrix(); 
		GL.LoadOrtho();
		for (var i = 0; i < mat.passCount; ++i) {
			mat.SetPass(i); 
			GL.Begin(GL.QUADS);
				GL.Vertex3(0, 0, 0.1f); 
				GL.Vertex3(1, 0, 0.1f); 
				GL.Vertex3(1, 1, 0.1f); 
				GL.Vertex3(0, 1, 0.1f);
			GL.End();
		}
		GL.PopMatrix();
	}
}
