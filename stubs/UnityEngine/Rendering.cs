// Stand-in for Unity's rendering types: renderers, Material, Texture/Texture2D, Sprite, Font, Camera (data holders, nothing drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;
		// Each renderer gets its own material on first use, as Unity's .material does.
		public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
		public int sortingOrder { get; set; }
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time { get; set; } }

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Color color { get => props.TryGetValue("_Color", out object c) ? (Color)c : Color.white; set => props["_Color"] = value; }
		public int renderQueue { get; set; } = 2000;
		public Texture mainTexture { get; set; }
		public void SetFloat(string name, float value) { props[name] = value; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public void SetColor(string name, Color value) { props[name] = value; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color32[] pixels;
		internal byte[] data;  // the encoded image a WWW download gave
		public Texture2D() : this(1, 1) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }
		public Color32[] GetPixels32() => pixels != null ? (Color32[])pixels.Clone() : new Color32[width * height];
		public void Apply() { }
	}

	public class Sprite : Object { }

	public class Font : Object
	{
		Material mat;
		public Material material => mat ?? (mat = new Material { mainTexture = new Texture2D() });
		public void RequestCharactersInTexture(string characters) { }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The point comes back unchanged, whereas Unity's ScreenToWorldPoint projects it through
		/// the camera's position and projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}
}
