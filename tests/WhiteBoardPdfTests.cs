/*
 * Checks WhiteBoardHelper.MergePDF on an A4 document with 25 pt margins: a picture larger than the
 * page is scaled down to fit with its aspect ratio kept, and a path with no file adds nothing. The
 * result is read back with PdfReader and checked by matching the image drawing operators in the
 * page content stream.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SkiaSharp;
using Xunit;

namespace CamShow.Tests
{
    public class WhiteBoardPdfTests
    {
        [Fact]
        public void PictureLargerThanA4IsScaledToFitAndAMissingPathAddsNothing()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string picture = Path.Combine(dir, "0.jpg");
            File.WriteAllBytes(picture, Png(1200, 1600));
            string pdf = Path.Combine(dir, "out.pdf");

            Document doc = new Document(PageSize.A4, 25, 25, 25, 25);
            using (FileStream fs = new FileStream(pdf, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                WhiteBoardHelper.MergePDF(doc, picture);
                WhiteBoardHelper.MergePDF(doc, Path.Combine(dir, "missing.jpg"));
                doc.Close();
            }

            PdfReader reader = new PdfReader(pdf);
            // One page holding one image shows the missing path added neither a page nor an image.
            Assert.Equal(1, reader.NumberOfPages);
            string content = Encoding.ASCII.GetString(reader.GetPageContent(1));
            // Matches the "w 0 0 h x y cm /Name Do" sequence a PDF uses to draw an image; the
            // first and fourth matrix numbers are its drawn width and height in points.
            MatchCollection images = Regex.Matches(content, @"([\d.]+) 0 0 ([\d.]+) [\d.]+ [\d.]+ cm\s*/\w+ Do");
            Assert.Single(images);
            double width = double.Parse(images[0].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            double height = double.Parse(images[0].Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture);
            // 1200 x 1600 fits A4 less both 25 pt margins by its width: 545 x 727.
            Assert.Equal(PageSize.A4.Width - 50, width, 1);
            // The 0.75 width-to-height ratio must hold to three places, so height follows width:
            // 545 / 0.75 ≈ 727.
            Assert.Equal(1200.0 / 1600.0, width / height, 3);
            reader.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A blank PNG of the given size.
        /// </summary>
        private static byte[] Png(int width, int height)
        {
            // Only the pixel size matters here; the picture's content is never checked.
            using (SKBitmap bitmap = new SKBitmap(width, height))
            using (SKData data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100))
            {
                return data.ToArray();
            }
        }
    }
}
