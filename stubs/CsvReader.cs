// Compile-only stand-in for the CSV reader library (namespace LumenWorks.Framework.IO.Csv), which the NuGet registry here does not serve. ProcessInfo.cs imports the namespace and uses none of it.
namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader
    {
    }
}
