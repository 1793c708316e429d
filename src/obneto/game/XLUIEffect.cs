/*
 * Makes NGUI sprites, textures and labels look grayscale or whitened by swapping their atlas or
 * material for a modified copy. XLUIEffect is a per-GameObject cache, added on demand by
 * GetInstance. It pairs each original with its gray copy, so toggling gray reuses the same objects
 * instead of making new ones. The XLUIEffectTools extension methods read the widget's current
 * atlas or material, ask the cache for the variant they need and assign it back. Gray materials in
 * the list are destroyed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

namespace obneto.game
{
	public class XLUIEffect : MonoBehaviour {

		/// <summary>
		/// Pairs an atlas with its grayscale copy.
		/// </summary>
		protected class UIAtlasInfo
		{
			public UIAtlas orgin;
			public UIAtlas gray;
		}

		protected List<UIAtlasInfo> _atlasList;
		/// <summary>
		/// Holds copies keyed by the original atlas only; used by GetAtlasCopy.
		/// </summary>
		protected Dictionary<UIAtlas, UIAtlas> _atlasCopy;

		protected class UIMatInfo
		{
			public Material orgin;
			public Material gray;
		}

		protected List<UIMatInfo> _matList;

		public static XLUIEffect GetInstance(UIWidget widget)
		{
			return NGUITools.AddMissingComponent<XLUIEffect> (widget.gameObject);
		}

		protected void OnDestroy()
		{
			_atlasList = null;

			if (_matList != null) {
				for(int i = 0; i < _matList.Count; i++)
				{
					UIMatInfo matInfo = _matList[i];
					// Only the gray copies are destroyed; the originals belong to the widgets.
					if (matInfo.gray)
					{
						Destroy(matInfo.gray);
						_matList[i] = null;
					}
				}
				_matList = null;
			}
		}

		public UIAtlas GetAtlas(UIAtlas atlas, bool gray)
		{
			if (atlas == null)
			{
				return null;
			}
			if (_atlasList == null)
			{
				_atlasList = new List<UIAtlasInfo>();
			}

			for(int i = 0; i < _atlasList.Count; i++)
			{
				UIAtlasInfo info = _atlasList[i];
				// Matching either side lets a caller pass back the gray atlas it is currently
				// showing and get the original for gray false, as SetGray(false) does on a sprite
				// that was made gray.
				if (info.orgin == atlas || info.gray == atlas)
				{
					if (gray)
					{
						return info.gray;
					}
					else
					{
						return info.orgin;
					}
				}
			}
			
			// The copy is instantiated under this transform and given its own material with the
			// grayscale shader, so the original atlas material is left unchanged.
			UIAtlas atlasCopy = Object.Instantiate(atlas);
			atlasCopy.transform.parent = transform;
			atlasCopy.spriteMaterial = new Material(atlas.spriteMaterial);
			atlasCopy.spriteMaterial.shader = Shader.Find("UIEffect/Transparent Colored Grayscale");

			UIAtlasInfo newInfo = new UIAtlasInfo();
			newInfo.gray = atlasCopy;
			newInfo.orgin = atlas;
			_atlasList.Add(newInfo);

			if (gray)
			{
				return newInfo.gray;
			}
			else
			{
				return newInfo.orgin;
			}
		}

		public UIAtlas GetAtlasCopy(UIAtlas atlas, Shader shader)
		{
			if (_atlasCopy == null)
			{
				_atlasCopy = new Dictionary<UIAtlas, UIAtlas>();
			}

			UIAtlas atlasInfo;
			// Only the first call for an atlas uses the shader; later calls return the same copy
			// whatever shader is passed.
			if (!_atlasCopy.TryGetValue(atlas, out atlasInfo))
			{
				atlasInfo = Object.Instantiate(atlas);
				atlasInfo.transform.parent = transform;
				atlasInfo.spriteMaterial = new Material(atlas.spriteMaterial);
				atlasInfo.spriteMaterial.shader = shader;

				_atlasCopy[atlas] = atlasInfo;
			}

			return atlasInfo;
		}

		public Material GetGrayMat(Material mat, bool gray)
		{
			if (mat == null)
			{
				return null;
			}

			if (_matList == null)
			{
				_matList = new List<UIMatInfo>();
			}
			for(int i = 0; i < _matList.Count; i++)
			{
				UIMatInfo info = _matList[i];
				if (info.orgin == mat || info.gray == mat)
				{
					if (gray)
					{
						return info.gray;
					}
					else
					{
						return info.orgin;
					}
				}
			}

			UIMatInfo newInfo = new UIMatInfo();
			Material newMat = new Material(mat);
			// The copy turns gray only if its shader has a _Gray property; otherwise it stays a
			// plain copy.
			if (newMat.HasProperty("_Gray"))
			{
				newMat.SetFloat("_Gray", 1);
			}

			newInfo.gray = newMat;
			newInfo.orgin = mat;
			_matList.Add(newInfo);

			if (gray)
			{
				return newInfo.gray;
			}
			else
			{
				return newInfo.orgin;
			}
		}

		public void AddGrayMat(Material mat, Material gray)
		{
			if (mat == null || gray == null)
			{
				return;
			}

			if (_matList == null)
			{
				_matList = new List<UIMatInfo>();
			}
			for(int i = 0; i < _matList.Count; i++)
			{
				UIMatInfo info = _matList[i];
				// A pair is skipped only when both materials match. The same original with a
				// different gray material adds another entry, and GetGrayMat returns the first
				// match.
				if (info.orgin == mat && info.gray == gray)
				{
					return;
				}
			}
			
			UIMatInfo newInfo = new UIMatInfo();
			// The given material itself, not a copy, gets _Gray set.
			Material newMat = gray;
			if (newMat.HasProperty("_Gray"))
			{
				newMat.SetFloat("_Gray", 1);
			}
			
			newInfo.gray = newMat;
			newInfo.orgin = mat;
			_matList.Add(newInfo);
		}
	}

	public static class XLUIEffectTools
	{
		public static string Grayscale_path = "UIEffect/Transparent Colored Grayscale";

		public static void SetGray(this UITexture texture, bool value)
		{
			// A material is switched through the cache only if it has _Gray. With no material, the
			// shader alone is swapped between grayscale and the standard unlit one.
			Material mat = texture.material;
			if (mat != null)
			{
				if (mat.HasProperty("_Gray"))
				{
					texture.material = XLUIEffect.GetInstance(texture).GetGrayMat(mat, value);
				}
			}
			else
			{
				if (value)
				{
					texture.shader = Shader.Find(Grayscale_path);
				}
				else
				{
					texture.shader = Shader.Find("Unlit/Transparent Colored");
				}
			}
		}

		static string _Whiteness;
		public static string PropWhiteness
		{
			get
			{
				if (_Whiteness == null)
				{
					_Whiteness = "_Whiteness";
				}
				return _Whiteness;
			}
		}

		public static void SetWhiteness(this UITexture texture, float value)
		{
			Material mat = texture.material;
			if (mat && mat.HasProperty(PropWhiteness))
			{
				mat.SetFloat(PropWhiteness, value);

				// The value also goes to the draw call's dynamic material when one exists, so both
				// materials agree.
				if (texture.drawCall)
				{
					Material dmat = texture.drawCall.dynamicMaterial;
					if (dmat && dmat.HasProperty(PropWhiteness))
					{
						dmat.SetFloat(PropWhiteness, value);
					}
				}
			}
			else
			{
				// If the material lacks the property, a new whiteness material replaces it, so
				// later calls take the branch above.
				mat = new Material(Shader.Find("UIEffect/Transparent Colored Whiteness"));
				mat.SetFloat(PropWhiteness, value);

				texture.material = mat;
			}
		}

		public static float GetWhiteness(this UITexture texture)
		{
			Material mat = texture.material;
			if (mat && mat.HasProperty(PropWhiteness))
			{
				return mat.GetFloat(PropWhiteness);
			}
			return 0;
		}
		public static void SetButtonDisabble(this UISprite sprite, bool value)
		{
			sprite.atlas = XLUIEffect.GetInstance(sprite).GetAtlas(sprite.atlas, value);
			
			UIButton btn = sprite.GetComponent<UIButton>();
			if (btn != null)
			{
				// Acts only when the state must change: value true disables an enabled button, and
				// the disabled tint is set to white, adding no further colour to the atlas swap.
				if (btn.isEnabled == value)
				{
					btn.disabledColor = Color.white;
					btn.isEnabled = !value;
				}
			}
		}
		
		public static void SetSpriteSilhouette(this UISprite sprite, Material material)
		{
			sprite.material = material;
		}
		
		public static void SetGray(this UISprite sprite, bool value)
		{
			sprite.atlas = XLUIEffect.GetInstance(sprite).GetAtlas(sprite.atlas, value);
		}

		public static void SetGray(this UILabel label, bool value)
		{
			Material mat = label.material;
			if (mat != null)
			{
				// Materials with _Gray are switched through the cache. Otherwise, going gray
				// builds a copy with the text grayscale shader and registers the pair, while
				// clearing gray does nothing.
				if (mat.HasProperty("_Gray"))
				{
					label.material = XLUIEffect.GetInstance(label).GetGrayMat(mat, value);
				}
				else if (value)
				{
					Material newMat = new Material(mat);
					newMat.shader = Shader.Find("UIEffect/Unlit/Text Grayscale");
					XLUIEffect.GetInstance(label).AddGrayMat(mat, newMat);
					label.material = newMat;
				}
			}
		}

		public static void SetWhiteness(this UISprite sprite, float value)
		{
			if (!sprite.atlas)
			{
				return;
			}

			Material mat = sprite.atlas.spriteMaterial;
			if (mat && mat.HasProperty(PropWhiteness))
			{
				mat.SetFloat(PropWhiteness, value);

				if (sprite.drawCall)
				{
					Material dmat = sprite.drawCall.dynamicMaterial;
					if (dmat && dmat.HasProperty(PropWhiteness))
					{
						dmat.SetFloat(PropWhiteness, value);
					}
				}
			}
			else
			{
				// Without the property, the sprite moves to a cached copy of its atlas that uses
				// the whiteness shader, keyed by the original atlas.
				sprite.atlas = XLUIEffect.GetInstance(sprite).GetAtlasCopy(sprite.atlas, Shader.Find("UIEffect/Transparent Colored Whiteness"));
				mat = sprite.atlas.spriteMaterial;
				mat.SetFloat(PropWhiteness, value);
			}
		}

		public static float GetWhiteness(this UISprite sprite)
		{
			Material mat = sprite.atlas.spriteMaterial;
			if (mat && mat.HasProperty(PropWhiteness))
			{
				return mat.GetFloat(PropWhiteness);
			}
			return 0;
		}
	}
}
