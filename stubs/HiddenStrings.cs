// Stand-in for the program's hidden string table (ResourceStrings.cu / Get and StringTable.cq).
// The real table hides its texts; this stand-in decodes nothing and gives back each string's
// number as text, so cu(16200) is "16200". A message taken from it shows as that number, or as
// nothing where the number is then looked up as a resource key.
namespace Client
{
    /// <summary>
    /// The hidden strings of the Client and DraveFen.WifiWizard code.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string cu(int number)
        {
            return number.ToString();
        }

        internal static string Get(int number)
        {
            return cu(number);
        }
    }
}

namespace Api
{
    /// <summary>
    /// The hidden strings of the Api code.
    /// </summary>
    internal static class StringTable
    {
        internal static string cq(int number)
        {
            return Client.ResourceStrings.cu(number);
        }
    }
}
