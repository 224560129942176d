/*
 * Fills the sprite's unit area with repeated copies of its atlas rectangle, one quad per tile, so
 * the tile count follows from the sprite's scale in pixels. Partial tiles at the right and bottom
 * edges are cut, and their UVs are shortened to match.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Sprite (Tiled)")]
public class UITiledSprite : UISlicedSprite
{
	public override void MakePixelPerfect ()
	{
		// Round the position so that it's always aligned with even pixels
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		pos.z = Mathf.RoundToInt(pos.z);
		cachedTransform.localPosition = pos;

		// Adjust the scale so it's always an even number
		Vector3 scale = cachedTransform.localScale;
		scale.x = Mathf.RoundToInt(scale.x);
		scale.y = Mathf.RoundToInt(scale.y);
		scale.z = 1;
		cachedTransform.localScale = scale;
	}

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
	{
		Texture tex = material.mainTexture;

		if (tex == null) return;

		// The steps below need pixel units, so an atlas that stores 0-1 texture coordinates is
		// converted first.
		Rect rect = mInner;

		if (atlas.coordinates == UIAtlas.Coordinates.TexCoords)
		{
			rect = NGUIMath.ConvertToPixels(rect, tex.width, tex.height, true);
		}

		Vector2 scale = cachedTransform.localScale;

		// Calculate the texture size based on the dimensions of the sprite, and the sprite is expected to show up pixel-perfect.
		// It's an adjusted 'MakePixelPerfect' logic.
		float x0 = Mathf.Abs(rect.width  / scale.x);
		// x0 and y0 give one tile's size as a fraction of the sprite: a 32-pixel tile on a sprite
		// scaled to 128 gives 0.25, so four tiles across.
		float y0 = Mathf.Abs(rect.height / scale.y);
		
		// Clamping both to 0.01 keeps each loop to about 100 steps, so a tiny tile or huge scale
		// cannot build an enormous mesh.
		if (x0 < 0.01f || y0 < 0.01f)
		{
			Debug.LogWarning("The tiled sprite (" + NGUITools.GetHierarchy(gameObject) + ") is too small.\nConsider using a bigger one.");

			x0 = 0.01f;
			y0 = 0.01f;
		}

		// min and max bound one tile in 0-1 texture space.
		Vector2 min = new Vector2(rect.xMin / tex.width, rect.yMin / tex.height);
		Vector2 max = new Vector2(rect.xMax / tex.width, rect.yMax / tex.height);
		Vector2 unit = max;

		for (float y = 0f; y < 1f; )
		{
			float y1 = y + y0;
			// Each row starts with a full-width U range; only the last column narrows it.
			unit.x = max.x;

			if (y1 > 1f)
			{
				// The last row is cut at 1, so its V range shrinks in proportion: y 0.75 with y0
				// 0.5 covers half a tile, putting unit.y halfway between min.y and max.y.
				unit.y = min.y + (max.y - min.y) * (1f - y) / (y1 - y);
				y1 = 1f;
			}

			for (float x = 0f; x < 1f; )
			{
				float x1 = x + x0;

				if (x1 > 1f)
				{
					unit.x = min.x + (max.x - min.x) * (1f - x) / (x1 - x);
					x1 = 1f;
				}

				// Vertices run top-right, bottom-right, bottom-left, top-left with y negated, the
				// same order as UITexture.
				verts.Add(new Vector3(x1, -y,  0f));
				verts.Add(new Vector3(x1, -y1, 0f));
				verts.Add(new Vector3(x,  -y1, 0f));
				verts.Add(new Vector3(x,  -y,  0f));

				uvs.Add(new Vector2(unit.x, 1f - min.y));
				uvs.Add(new Vector2(unit.x, 1f - unit.y));
				uvs.Add(new Vector2(min.x,  1f - unit.y));
				uvs.Add(new Vector2(min.x,  1f - min.y));

				cols.Add(color);
				cols.Add(color);
				cols.Add(color);
				cols.Add(color);

				x += x0;
			}

			y += y0;
		}
	}
}
