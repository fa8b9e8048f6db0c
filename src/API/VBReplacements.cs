using Microsoft.VisualBasic;

namespace SharedStructures.API
{
    /// <summary>
    /// Stands in for Visual Basic's Val, returning the number as text for double.Parse and
    /// decimal.Parse.
    /// </summary>
    public static class VBReplacements
    {
        /// <summary>
        /// The number at the start of the text, leading blanks skipped: "12.5 mm" gives "12.5",
        /// "abc" gives "0".
        /// </summary>
        public static string Val(string text)
        {
            return Val(Conversion.Val(text));
        }

        /// <summary>
        /// The number itself, written without an exponent so that decimal.Parse reads it too.
        /// </summary>
        public static string Val(double value)
        {
            var text = value.ToString("R");
            return text.Contains("E") ? ((decimal)value).ToString() : text;
        }
    }
}
