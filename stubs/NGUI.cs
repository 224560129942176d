// Stand-in for the parts of the NGUI library that the project does not carry, with only the members that
// are called. Widgets keep what they show; the renderer behind them is not rebuilt.
using UnityEngine;

public class BetterList<T> : System.Collections.Generic.List<T> {}

public class UIWidget : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
	public Material material;

	public Texture mainTexture { get { return material != null ? material.mainTexture : null; } }
	public Transform cachedTransform { get { return transform; } }

	public virtual void MakePixelPerfect () {}
	public virtual void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols) {}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISlicedSprite : UIWidget
{
	public UIAtlas atlas;
	protected Rect mInner;
}

public class UIPanel : MonoBehaviour {}

public class UIAtlas : MonoBehaviour
{
	public enum Coordinates { Pixels, TexCoords }

	public Coordinates coordinates;
}

public static class NGUIMath
{
	// Texture coordinates have v growing upward; pixel rows grow downward from the top.
	public static Rect ConvertToPixels (Rect rect, int width, int height, bool round)
	{
		Rect r = new Rect (rect.xMin * width, (1f - rect.yMax) * height, rect.width * width, rect.height * height);
		return round ? new Rect (Mathf.RoundToInt (r.x), Mathf.RoundToInt (r.y), Mathf.RoundToInt (r.width), Mathf.RoundToInt (r.height)) : r;
	}
}

public static class NGUITools
{
	public static string GetHierarchy (GameObject obj) { return obj.path; }
}
