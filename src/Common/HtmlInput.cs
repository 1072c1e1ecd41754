/*
 * Holds the cells of one sheet row. ExtractFromCsv fills every property but Type from an earlier
 * output. Extract then sets Name, Type and Id from the page, and sets Value, TabOrder, MaxLength
 * and Transition only where the page supplies them.
 */
namespace HtmlInputExtractor.Common
{
    /// <summary>
    /// One item of the screen: a row of the item sheet.
    /// </summary>
    public class HtmlInput
    {
        /// <summary>
        /// For labels and links, this is the element text with each whitespace run collapsed to one
        /// space; otherwise it is the name attribute, or empty.
        /// </summary>
        public string Name { get; set; }
        public ComponentType Type { get; set; }
        public string Value { get; set; }
        public int? TabOrder { get; set; }
        public bool IsNumber { get; set; }
        public bool IsAlphabet { get; set; }
        public bool IsSign { get; set; }
        public bool IsKana { get; set; }
        public bool IsZenkaku { get; set; }
        public bool IsDate { get; set; }
        public bool IsOther { get; set; }
        public bool IsRequired { get; set; }
        public int? MinLength { get; set; }
        public int? MaxLength { get; set; }
        public int? MinValue { get; set; }
        public int? MaxValue { get; set; }
        public string Alignment { get; set; }
        public string Format { get; set; }
        public string Transition { get; set; }
        public string TransitionMethod { get; set; }
        public bool IsInput { get; set; }
        public bool IsOutput { get; set; }
        public bool IsDbInput { get; set; }
        public bool IsDbOutput { get; set; }
        public string DbName { get; set; }
        public string Others { get; set; }
        /// <summary>
        /// Together with Name, this is the key that pairs a page element with an old row.
        /// </summary>
        public string Id { get; set; }
    }
}
