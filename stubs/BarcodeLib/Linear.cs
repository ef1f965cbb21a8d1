// Stand-in for BarcodeLib (barcodelib.com), which no registry serves: only the members that Common.BarcodeAsBytes uses, drawn with ZXing.Net.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.Common;

namespace BarcodeLib.Barcode.Linear
{
    public enum BarcodeType
    {
        CODE128
    }

    /// <summary>
    /// a linear barcode: one bar module is BarWidth pixels wide (at least one) and the bars are BarHeight pixels high (at least 30)
    /// </summary>
    public class Linear
    {
        public BarcodeType Type { get; set; }
        public bool ShowText { get; set; }
        public string Data { get; set; }
        public UnitOfMeasure UOM { get; set; }
        public float BarWidth { get; set; }
        public float BarHeight { get; set; }
        public ImageFormat Format { get; set; }

        public byte[] drawBarcodeAsBytes()
        {
            using (Bitmap image = Draw())
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, Format ?? ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public void drawBarcode(string filename)
        {
            File.WriteAllBytes(filename, drawBarcodeAsBytes());
        }

        private Bitmap Draw()
        {
            // Type and UOM are not read here: this stub always encodes Code 128 and measures in
            // pixels, where the library encodes the symbology that Type names and measures in UOM.
            BitMatrix bars = new MultiFormatWriter().encode(Data, BarcodeFormat.CODE_128, 0, 1, new EncodingOptions { Margin = 0 }.Hints);
            int module = Math.Max(1, (int)BarWidth);
            int height = Math.Max(30, (int)BarHeight);
            int textHeight = ShowText ? 14 : 0;
            Bitmap image = new Bitmap(bars.Width * module, height + textHeight);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                for (int x = 0; x < bars.Width; x++)
                {
                    if (bars[x, 0])
                    {
                        graphics.FillRectangle(Brushes.Black, x * module, 0, module, height);
                    }
                }
                if (ShowText)
                {
                    using (Font font = new Font(FontFamily.GenericMonospace, 9))
                    {
                        graphics.DrawString(Data, font, Brushes.Black, 0, height);
                    }
                }
            }
            return image;
        }
    }
}
