using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace UFIDA.U8.Portal.Controls.Common
{
	/// <summary>
	/// ResourceHelper provides friendly methods to load icons, cursors and images
	/// </summary>
	public sealed class ResourceHelper
	{
		// prevent this class from being instatiated
		private ResourceHelper() {}

		/// <overloads>Loads the Cursor with the specified file name.</overloads>
		/// <summary>
		/// Loads the Cursor from the resources.
		/// </summary>
		/// <param name="assemblyType">The Type in the assembly belongs to the cursor</param>
		/// <param name="cursorName">The name of the cursor resource to load</param>
		/// <returns>The loaded Cursor</returns>
		public static Cursor LoadCursor(Type assemblyType, string cursorName)
		{
			// cursorName is the full manifest resource name; a name not in the assembly gives a
			// null stream.
			Assembly assem = Assembly.GetAssembly(assemblyType);
			Stream s = assem.GetManifestResourceStream(cursorName);
			Cursor c = new Cursor(s);
			s.Close();

			return c;
		}

		/// <summary>
		/// Loads the Icon from the resources.
		/// </summary>
		/// <param name="assemblyType">The Type in the assembly belongs to the icon</param>
		/// <param name="iconName">The name of the icon resource to load</param>
		/// <returns>The loaded Icon</returns>
		public static Icon LoadIcon(Type assemblyType, string iconName)
		{
			Assembly assem = Assembly.GetAssembly(assemblyType);
			Stream s = assem.GetManifestResourceStream(iconName);
			Icon i = new Icon(s);
			s.Close();

			return i;
		}

		/// <summary>
		/// Loads the Icon from the resources.
		/// </summary>
		/// <param name="assemblyType">The Type in the assembly belongs to the icon</param>
		/// <param name="iconName">The name of the icon resource to load</param>
		/// <param name="iconSize">The required size of the icon</param>
		/// <returns>The loaded Icon</returns>
		public static Icon LoadIcon(Type assemblyType, string iconName, Size iconSize)
		{
            Icon i = LoadIcon(assemblyType, iconName);
			// Returns a new Icon for iconSize built from the one just loaded.
			return new Icon(i, iconSize);
		}

		/// <summary>
		/// Loads the Bitmap from the resources.
		/// </summary>
		/// <param name="assemblyType">The Type in the assembly belongs to the image</param>
		/// <param name="imageName">The name of the image resource to load</param>
		/// <returns>The loaded Bitmap</returns>
		public static Bitmap LoadBitmap(Type assemblyType, string imageName)
		{
			return LoadBitmap(assemblyType, imageName, false, new Point(0, 0));
		}

        /// <summary>
        /// Looks the name up in the assembly holding ResourceHelper, not the caller's.
        /// </summary>
        public static Bitmap LoadBitmap(string imageName)
        {
            return LoadBitmap(typeof(ResourceHelper), imageName, false, new Point(0, 0));
        }

		/// <summary>
		/// Loads the Bitmap from the resources.
		/// </summary>
		/// <param name="assemblyType">The Type in the assembly belongs to the image</param>
		/// <param name="imageName">The name of the image resource to load</param>
		/// <param name="transparentPixel">The point of pixel which will be set transparency</param>
		/// <returns>The loaded Bitmap</returns>
        public static Bitmap LoadBitmap(Type assemblyType, string imageName, Point transparentPixel)
		{
			return LoadBitmap(assemblyType, imageName, true, transparentPixel);
		}

		/// <summary>
		/// Loads the ImageList from the resources, images stripped from one bitmap.
		/// </summary>
		/// <param name="imageName">The name of the image resource to load.</param>
		/// <param name="imageSize">Size of each image size.</param>
		/// <returns>The loaded ImageList</returns>
		public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize)
		{
			return LoadBitmapStrip(assemblyType, imageName, imageSize, false, new Point(0, 0));
		}

		/// <summary>
		/// Loads the ImageList from the resources, images stripped from one bitmap.
		/// </summary>
		/// <param name="imageName">The name of the image resource to load.</param>
		/// <param name="imageSize">Size of each image size.</param>
		/// <param name="transparentPixel">The point of pixel which will be set transparency.</param>
		/// <returns>The loaded ImageList</returns>
		public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, Point transparentPixel)
		{
			return LoadBitmapStrip(assemblyType, imageName, imageSize, true, transparentPixel);
		}

		/// <summary>
		/// Loads the Bitmap from the resources.
		/// </summary>
		/// <param name="imageName">The name of the image resource to load.</param>
		/// <param name="makeTransparent">If set to true the color of the transparentPixel passed will be used as a
		/// transparent color mask.</param>
		/// <param name="transparentPixel">The point of pixel which will be set transparency.</param>
		/// <returns>The loaded Bitmap</returns>
		private static Bitmap LoadBitmap(Type assemblyType, string imageName, bool makeTransparent, Point transparentPixel)
		{
			Assembly assem = Assembly.GetAssembly(assemblyType);
			Stream s = assem.GetManifestResourceStream(imageName);

			// The second argument turns on colour correction from the image's embedded profile.
			Bitmap b = new Bitmap(s, true);

			if(makeTransparent)
			{
				// transparentPixel must lie inside the bitmap. Every pixel sharing its colour
				// becomes transparent, so (0,0) keys out whatever colour the corner has.
				Color transparent = b.GetPixel(transparentPixel.X, transparentPixel.Y);
				b.MakeTransparent(transparent);
			}

			s.Close();
			return b;
		}

		/// <summary>
		/// Loads the Bitmap from the resources, images stripped from one bitmap.
		/// </summary>
		/// <param name="imageName">The name of the image resource to load.</param>
		/// <param name="imageSize">Size of each image size.</param>
		/// <param name="makeTransparent">If set to true the color of the transparentPixel passed will be used as a
		/// transparent color mask.</param>
		/// <param name="transparentPixel">The point of pixel which will be set transparency.</param>
		/// <returns>The loaded ImageList</returns>
		private static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, bool makeTransparent, 
			Point transparentPixel)
		{
			ImageList imglst = new ImageList();
			// ImageSize is set before AddStrip, which splits the bitmap by it. The strip height
			// must equal imageSize.Height and its width be a multiple of imageSize.Width; for
			// example, 64x16 with 16x16 yields four images.
			imglst.ImageSize = imageSize;

			Assembly assem = Assembly.GetAssembly(assemblyType);
			Stream s = assem.GetManifestResourceStream(imageName);

			Bitmap b = new Bitmap(s, true);
			if(makeTransparent)
			{
				Color transparent = b.GetPixel(transparentPixel.X, transparentPixel.Y);
				b.MakeTransparent(transparent);
			}
			imglst.Images.AddStrip(b);

			s.Close();
			return imglst;
		}
	}
}
