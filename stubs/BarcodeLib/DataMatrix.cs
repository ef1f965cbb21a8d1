// Stand-in for BarcodeLib (barcodelib.com), which no registry serves: only the members that Common.BarcodeAsBytes uses, drawn with ZXing.Net.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.Common;

namespace BarcodeLib.Barcode.DataMatrix
{
    public enum DataMatrixFormat
    {
        AUTO
    }

    /// <summary>
    /// a Data Matrix symbol: each module is ModuleSize pixels square, with RightMargin white pixels on the right
    /// </summary>
    public class DataMatrix
    {
        public DataMatrixFormat Format { get; set; }
        public string Data { get; set; }
        public UnitOfMeasure UOM { get; set; }
        public int ModuleSize { get; set; }
        public int RightMargin { get; set; }
        public ImageFormat ImageFormat { get; set; }

        public byte[] drawBarcodeAsBytes()
        {
            // Format and UOM are not read here: ZXing picks the symbol size and every length is in
            // pixels, where the library sizes the symbol from Format and scales by UOM.
            BitMatrix modules = new MultiFormatWriter().encode(Data, BarcodeFormat.DATA_MATRIX, 0, 0, new EncodingOptions { Margin = 0 }.Hints);
            int size = Math.Max(1, ModuleSize);
            using (Bitmap image = new Bitmap(modules.Width * size + RightMargin, modules.Height * size))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                    for (int y = 0; y < modules.Height; y++)
                    {
                        for (int x = 0; x < modules.Width; x++)
                        {
                            if (modules[x, y])
                            {
                                graphics.FillRectangle(Brushes.Black, x * size, y * size, size, size);
                            }
                        }
                    }
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream, ImageFormat ?? ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }
    }
}
