// Stand-in for the NGUI plug-in's widgets (own code): a label's text, and a sprite's fill, fill direction, colour,
// size and sprite name. Nothing is drawn; the host prints them.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIBasicSprite : MonoBehaviour {
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public FillDirection fillDirection = FillDirection.Radial360;
	float fill = 1;
	public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	public Color color = new Color(1, 1, 1);
	public int width, height;
}

public class UISprite : UIBasicSprite {
	public string spriteName;
}
