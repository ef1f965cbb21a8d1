// Stand-in for BarcodeLib (barcodelib.com), which no registry serves: only the members that Common.BarcodeAsBytes uses, drawn with ZXing.Net.
namespace BarcodeLib.Barcode
{
    public enum UnitOfMeasure
    {
        PIXEL
    }
}
