/*
 * Checks that choosing a picture for an image on the images screen rewrites the stored screen.png
 * at its old size, and that cancelling leaves the file alone. A 320×240 image is saved under
 * WorkDir/Graphics and an 800×400 all-red picture is saved beside it. The first run ends with
 * Cancel and the second accepts the picture.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelviFen.Tests
{
    public class ImageTests
    {
        [Fact]
        public void ChosenPictureReplacesTheImageAtItsSizeUnlessClosed()
        {
            var graphics = Path.Combine(Ui.WorkDir, "Graphics");
            Directory.CreateDirectory(graphics);
            var screen = Path.Combine(graphics, "screen.png");
            using (var old = new Bitmap(320, 240))
                old.Save(screen, ImageFormat.Png);
            var picture = Path.Combine(Ui.WorkDir, "photo.png");
            using (var big = new Bitmap(800, 400))
            {
                using (var g = Graphics.FromImage(big))
                    g.Clear(Color.Red);
                big.Save(picture, ImageFormat.Png);
            }
            var before = File.ReadAllBytes(screen);

            Ui.Run(() =>
            {
                var images = Ui.Open(Ui.Start(), "IDS_IMAGES");
                var box = images.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<PictureBox>().Single();
                Ui.Click(box);
            }, new[] { picture }, new[] { DialogResult.Cancel });
            // Comparing the bytes, not just the size, shows that the cancelled run wrote nothing
            // to the file.
            Assert.Equal(before, File.ReadAllBytes(screen));

            Ui.Run(() =>
            {
                var images = Ui.Open(Ui.Start(), "IDS_IMAGES");
                Ui.Click(images.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<PictureBox>().Single());
            }, new[] { picture });
            // The bytes are read into a MemoryStream, so the Bitmap keeps no lock on screen.png.
            using (var replaced = new Bitmap(new MemoryStream(File.ReadAllBytes(screen))))
            {
                Assert.Equal(new Size(320, 240), replaced.Size);
                // A red centre pixel at 320×240 shows that the 800×400 picture was scaled into the
                // old size rather than the old image being kept.
                Assert.Equal(Color.Red.ToArgb(), replaced.GetPixel(160, 120).ToArgb());
            }
        }
    }
}
