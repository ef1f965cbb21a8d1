// Stand-in for the Brother b-PAC COM interop (bpac), a printer SDK: the interop types that CreateBPACLabel uses, so the code compiles.
// COM cannot start under Mono: Activator.CreateInstance of the b-PAC class fails (ole32.dll not found), so the label job stops before it reaches these types.
namespace bpac
{
    public enum ExportType
    {
        bexBmp = 4
    }

    public interface IObject
    {
        string Text { get; set; }
    }

    public interface Document
    {
        bool Open(string filePath);

        IObject GetObject(string name);

        bool Export(ExportType type, string filePath, int dpi);

        bool Close();
    }
}
