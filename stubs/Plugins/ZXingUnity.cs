// Adapter over the served ZXing.Net: the Unity build's BarcodeWriter, rendering to Color32[] pixels.
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
	public class BarcodeWriter : BarcodeWriter<Color32[]>
	{
		public BarcodeWriter()
		{
			Renderer = new Color32Renderer();
		}
	}

	// Width*height pixels, black modules on white, rows from the bottom up as in a Unity texture.
	public class Color32Renderer : IBarcodeRenderer<Color32[]>
	{
		public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content)
		{
			return Render(matrix, format, content, null);
		}

		public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
		{
			int w = matrix.Width, h = matrix.Height;
			Color32 black = new Color32(0, 0, 0, 255), white = new Color32(255, 255, 255, 255);
			Color32[] pixels = new Color32[w * h];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					pixels[y * w + x] = matrix[x, h - 1 - y] ? black : white;
				}
			}
			return pixels;
		}
	}
}
