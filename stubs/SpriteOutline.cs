// Stand-in for the sprite outline, a renderer effect.
public class SpriteOutline : UnityEngine.MonoBehaviour { }
