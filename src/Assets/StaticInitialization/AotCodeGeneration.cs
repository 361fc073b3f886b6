using ZENLEVIO;

namespace ZENLEVIO
{
    /// <summary>
    /// Declares an empty class in the ZENLEVIO namespace.
    /// </summary>
    public class AOTCompilationHints
    {
    }
}
