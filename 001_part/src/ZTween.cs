/*
 * Tween helpers. MoveBy and MoveAdd both attach a ZTweenBehaviour that moves the object by delta
 * over time, but only when none is attached, so a call made during a running move is ignored.
 * FadeTo writes the given alpha at once into each material of the object's MeshRenderer that has
 * the colour property, which is "_MainColor" unless another one is named.
 */
using UnityEngine;


class ZTween
{
	public static void MoveBy(GameObject gobj, Vector3 delta, float time, float unknown)
	{
		if (!gobj.GetComponent("ZTweenBehaviour"))
		{
			ZTweenBehaviour tween = gobj.AddComponent("ZTweenBehaviour") as ZTweenBehaviour;
			tween.Set(delta, time);
		}
	}
	
	public static void MoveAdd(GameObject gobj, Vector3 delta, float time, float unknown)
	{
		if (!gobj.GetComponent("ZTweenBehaviour"))
		{
			ZTweenBehaviour tween = gobj.AddComponent("ZTweenBehaviour") as ZTweenBehaviour;
			tween.Set(delta, time);
		}
	}
	
	public static void FadeTo(GameObject gobj, float alpha, float time, float unknown)
	{
		MeshRenderer meshRenderer = gobj.GetComponent<MeshRenderer>();
		Material[] materials = meshRenderer.materials;
		foreach (Material material in materials)
		{
			if (true == material.HasProperty("_MainColor"))
			{
				Color cur = material.GetColor("_MainColor");
				cur.a = alpha;
				material.SetColor("_MainColor", cur);
			}
		}
	}
	
	public static void FadeTo(GameObject gobj, float alpha, float time, float unknown, string colorProp)
	{
		MeshRenderer meshRenderer = gobj.GetComponent<MeshRenderer>();
		Material[] materials = meshRenderer.materials;
		foreach (Material material in materials)
		{
			if (true == material.HasProperty(colorProp))
			{
				Color cur = material.GetColor(colorProp);
				cur.a = alpha;
				material.SetColor(colorProp, cur);
			}
		}
	}
}
