namespace HtmlInputExtractor
{
    partial class Program
    {
        /// <summary>
        /// Wraps a cell that holds one of the EscapedChars in double quotes, doubling each quote in
        /// it; any other cell comes back as it is.
        /// </summary>
        private static string Escape(string str)
        {
            if (str.IndexOfAny(EscapedChars) < 0) return str;
            return "\"" + str.Replace("\"", "\"\"") + "\"";
        }
    }
}
