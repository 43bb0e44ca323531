// Stand-in for the tk2d (2D Toolkit) sprite component: it keeps the colour the menus set and draws nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}
