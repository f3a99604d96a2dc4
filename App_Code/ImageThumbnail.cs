/*
 * Loads an image file once and writes a copy scaled to a given width, with the height kept in
 * proportion. The copy is saved as PNG, GIF or BMP when the source is one of those, and as JPEG
 * otherwise. Image.FromFile keeps the source file locked until ResourceImage is disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ImageThumbnailNamespace
{
    /// <summary>
    /// 缩略图：按宽度等比例缩小，另存为新文件（格式同原图）
    /// </summary>
    public class ImageThumbnail
    {
        /// <summary>
        /// 原图（调用方用完后 Dispose）
        /// </summary>
        public Image ResourceImage;

        public ImageThumbnail(string imagePath)
        {
            ResourceImage = Image.FromFile(imagePath);
        }

        public void ReducedImageWidth(int width, string destPath)
        {
            // A width of 0 or less keeps the original width; a width larger than the source
            // enlarges the image.
            if (width <= 0) width = ResourceImage.Width;
            // Height follows the ratio: a 1600×1200 source at width 400 gives 1200 × 400 / 1600 =
            // 300.
            int height = (int)Math.Round((double)ResourceImage.Height * width / ResourceImage.Width);
            // A very wide, short source could round to 0, which the Bitmap constructor would
            // reject.
            if (height < 1) height = 1;
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    // The white fill shows through transparent pixels, so the thumbnail comes out
                    // opaque.
                    g.Clear(Color.White);
                    g.DrawImage(ResourceImage, 0, 0, width, height);
                }
                bmp.Save(destPath, GetFormat());
            }
        }

        private ImageFormat GetFormat()
        {
            Guid id = ResourceImage.RawFormat.Guid;
            if (id == ImageFormat.Png.Guid) return ImageFormat.Png;
            if (id == ImageFormat.Gif.Guid) return ImageFormat.Gif;
            if (id == ImageFormat.Bmp.Guid) return ImageFormat.Bmp;
            // Any other format, such as TIFF or an icon, is saved as JPEG.
            return ImageFormat.Jpeg;
        }
    }
}
