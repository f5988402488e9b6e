namespace EasyVCT_Util
{
    using System.Collections;

    /// <summary>
    /// The string table: TXT_* keys to the text shown, filled by Module1.InitTextStrings.
    /// </summary>
    internal class TextHandle
    {
        internal static Hashtable strings;
    }
}
