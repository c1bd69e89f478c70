// Stand-in for 2D Toolkit's sprite and sprite animator: the colour and sprite name that a sprite shows,
// and whether an animation plays.
using UnityEngine;

public class tk2dSprite : Component
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public string spriteName;

	public void SetSprite(string newSpriteName) { spriteName = newSpriteName; }
}

public class tk2dSpriteAnimator : Playback { }
