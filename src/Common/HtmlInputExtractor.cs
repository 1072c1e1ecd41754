using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Microsoft.VisualBasic.FileIO;

namespace HtmlInputExtractor.Common
{
    public static class HtmlInputExtractor
    {
        /// <summary>
        /// Returns the page's items in document order, each with the cells of the first old row of
        /// the same Name and Id, which is removed so that a radio group pairs with its rows in order.
        /// </summary>
        public static IList<HtmlInput> Extract(string path, IList<HtmlInput> old)
        {
            var doc = new HtmlDocument();
            doc.Load(path);
            var results = new List<HtmlInput>();
            foreach (var node in doc.DocumentNode.Descendants())
            {
                var type = GetComponentType(node);
                if (type == null) continue;

                string name = type is ComponentType.Label or ComponentType.Link
                    ? Regex.Replace(HtmlEntity.DeEntitize(node.InnerText), @"\s+", " ").Trim()
                    : node.GetAttributeValue("name", "");
                string id = node.GetAttributeValue("id", "");

                var input = old.FirstOrDefault(o => o.Name == name && o.Id == id) ?? new HtmlInput();
                old.Remove(input);

                // The page's own values win over the old sheet's where the page has them.
                input.Name = name;
                input.Type = type.Value;
                input.Id = id;
                input.Value = (node.Name == "textarea" ? HtmlEntity.DeEntitize(node.InnerText) : node.GetAttributeValue("value", null)) ?? input.Value;
                input.TabOrder = ToInt(node.GetAttributeValue("tabindex", null)) ?? input.TabOrder;
                input.MaxLength = ToInt(node.GetAttributeValue("maxlength", null)) ?? input.MaxLength;
                if (type == ComponentType.Link) input.Transition = node.GetAttributeValue("href", null) ?? input.Transition;
                results.Add(input);
            }
            return results;
        }

        /// <summary>
        /// Reads an earlier output of this program, one item per row after the header.
        /// </summary>
        public static IList<HtmlInput> ExtractFromCsv(string path)
        {
            var results = new List<HtmlInput>();
            using var parser = new TextFieldParser(path, Encoding.UTF8);
            parser.SetDelimiters(",");
            parser.ReadFields();
            while (!parser.EndOfData)
            {
                // Columns stand in the order Main prints them; No. and 種別 are not read.
                var fields = parser.ReadFields();
                // A bool cell holds ● or any mark typed by hand.
                bool Mark(int column) => fields[column] != "";
                results.Add(new HtmlInput
                {
                    Name = fields[1], Value = fields[3], TabOrder = ToInt(fields[4]),
                    IsNumber = Mark(5), IsAlphabet = Mark(6), IsSign = Mark(7), IsKana = Mark(8),
                    IsZenkaku = Mark(9), IsDate = Mark(10), IsOther = Mark(11), IsRequired = Mark(12),
                    MinLength = ToInt(fields[13]), MaxLength = ToInt(fields[14]),
                    MinValue = ToInt(fields[15]), MaxValue = ToInt(fields[16]),
                    Alignment = fields[17], Format = fields[18], Transition = fields[19], TransitionMethod = fields[20],
                    IsInput = Mark(21), IsOutput = Mark(22), IsDbInput = Mark(23), IsDbOutput = Mark(24),
                    DbName = fields[25], Others = fields[26], Id = fields[27]
                });
            }
            return results;
        }

        private static ComponentType? GetComponentType(HtmlNode node)
        {
            return (node.Name, node.GetAttributeValue("type", "").ToLowerInvariant()) switch
            {
                ("label", _) => ComponentType.Label,
                ("a", _) => ComponentType.Link,
                ("textarea", _) => ComponentType.TextBox,
                ("input" or "button", "reset") => ComponentType.Reset,
                ("input" or "button", "button") => ComponentType.Button,
                ("input", "submit") or ("button", _) => ComponentType.Submit,
                ("input", "password") => ComponentType.Password,
                ("input", "file") => ComponentType.File,
                ("input", "checkbox") => ComponentType.CheckBox,
                ("input", "radio") => ComponentType.RadioButton,
                ("input", "hidden") => ComponentType.Hidden,
                ("input", "image") => ComponentType.ImageButton,
                ("input", _) => ComponentType.TextBox,
                // select and other elements have no ComponentType.
                _ => null
            };
        }

        private static int? ToInt(string str)
        {
            // A missing attribute or a cell that is not a whole number reads as null.
            return int.TryParse(str, out int value) ? value : null;
        }
    }
}
