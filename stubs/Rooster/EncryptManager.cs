/// <summary>
/// Script Name: EncryptManager.cs
/// Script Function:
///     Stand-in for Rooster's EncryptManager. The scripts hide their own strings; by the project's rule
///     none is decoded and no working decoder is written: decode returns one fixed placeholder.
/// </summary>
namespace Rooster
{
    public static class EncryptManager
    {
        public static string decode(string text)
        {
            return "hidden";
        }
    }
}
