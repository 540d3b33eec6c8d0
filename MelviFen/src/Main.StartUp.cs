/*
 * Holds, as a value type, an image name with its PictureBox, original size and image data, which
 * the constructor leaves null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelviFen
{
	struct s_DISPLAY_IMAGE
	{
		public string ImageName;
		public PictureBox PictureBoxName;
		public Size OriginalSize;
		/// <summary>
		/// Since this is a struct, setting this field on a copy leaves the original unchanged.
		/// </summary>
		public Image ImageData;

		public s_DISPLAY_IMAGE(string imageName, PictureBox pictureBoxName, Size originalSize)
		{
			ImageName = imageName;
			PictureBoxName = pictureBoxName;
			OriginalSize = originalSize;
			ImageData = null;
		}
	}
}
