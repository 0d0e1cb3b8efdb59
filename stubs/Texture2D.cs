// Stand-in for the Unity engine's Texture2D. There is no renderer, so the pixels read from the screen stay
// blank; EncodeToPNG writes a real PNG of that size.
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		int width, height;

		public Texture2D( int width , int height , TextureFormat format , bool mipmap )
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels( Rect source , int destX , int destY )
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng( new byte[width * height * 3] , width , height , ColorComponents.RedGreenBlue , png );
			return png.ToArray();
		}
	}
}
