// Stand-in for CamBam's translations (CamBam.Util): CamBam, the host program, can't be had here.
// It has no translations, so each text comes back as it is.
namespace CamBam.Util
{
    public static class TextTranslation
    {
        public static string Translate(string text)
        {
            return text;
        }
    }
}
