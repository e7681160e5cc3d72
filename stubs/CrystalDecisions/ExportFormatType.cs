// Stand-in for Crystal Reports' export formats: only the one the pages use.
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }
}
