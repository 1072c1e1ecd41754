/*
 * Reads the HTML file named by the first argument, extracts its form components through
 * Common.HtmlInputExtractor, and prints them to standard output as CSV under a Japanese header
 * row. Rows parsed from an optional earlier CSV output are passed along to the extraction. Each
 * component becomes one numbered row of 28 fields, and the GetString overloads format each field
 * by its type.
 */
using System;
using System.Collections.Generic;
using HtmlInputExtractor.Common;

namespace HtmlInputExtractor
{
    partial class Program
    {
        /// <summary>
        /// Comma and double quote, the two characters that carry special meaning inside a CSV
        /// field.
        /// </summary>
        private static readonly char[] EscapedChars = {',', '"'};

        static void Main(string[] args)
        {
            // Without an input path, only the usage text is printed. All output goes to standard
            // output, so files come from shell redirection.
            if (args.Length < 1)
            {
                Console.WriteLine("usage: HtmlInputExtractor <input> [<old_output>]");
                Console.WriteLine("Please use redirect(>) to output to files");
                Console.WriteLine();
                Console.WriteLine("input: html file to extract");
                Console.WriteLine("old_output: existing output file(csv)");
                return;
            }

            // With a second argument, the earlier CSV is parsed and handed to Extract. Otherwise
            // an empty list is passed, so Extract always receives a non-null list.
            IList<HtmlInput> old = args.Length>=2?Common.HtmlInputExtractor.ExtractFromCsv(args[1]):new List<HtmlInput>();

            var results = Common.HtmlInputExtractor.Extract(args[0],old);

            // The row number starts at 1 and is incremented after each row, so the No. column
            // reads 1, 2, 3 and so on.
            int i = 1;
            
            // The column order here must match the Write calls below. A new property needs both a
            // header name and a Write call in the same position.
            Console.WriteLine("No.,名前,種別,初期値,Tab順,数字,英字,記号,カナ,全角,日付,その他,必須項目,最小文字数,最大文字数,最小値,最大値,文字寄せ,フォーマット,遷移先,遷移方法,入力,出力,DB入力,DB出力,DB項目名,備考,ID");

            foreach (var input in results)
            {
                Console.Write(GetString(i) + ",");
                Console.Write(GetString(input.Name) + ",");
                Console.Write(GetString(input.Type) + ",");
                Console.Write(GetString(input.Value) + ",");
                Console.Write(GetString(input.TabOrder) + ",");
                Console.Write(GetString(input.IsNumber) + ",");
                Console.Write(GetString(input.IsAlphabet) + ",");
                Console.Write(GetString(input.IsSign) + ",");
                Console.Write(GetString(input.IsKana) + ",");
                Console.Write(GetString(input.IsZenkaku) + ",");
                Console.Write(GetString(input.IsDate) + ",");
                Console.Write(GetString(input.IsOther) + ",");
                Console.Write(GetString(input.IsRequired) + ",");
                Console.Write(GetString(input.MinLength) + ",");
                Console.Write(GetString(input.MaxLength) + ",");
                Console.Write(GetString(input.MinValue) + ",");
                Console.Write(GetString(input.MaxValue) + ",");
                Console.Write(GetString(input.Alignment) + ",");
                Console.Write(GetString(input.Format) + ",");
                Console.Write(GetString(input.Transition) + ",");
                Console.Write(GetString(input.TransitionMethod) + ",");
                Console.Write(GetString(input.IsInput) + ",");
                Console.Write(GetString(input.IsOutput) + ",");
                Console.Write(GetString(input.IsDbInput) + ",");
                Console.Write(GetString(input.IsDbOutput) + ",");
                Console.Write(GetString(input.DbName) + ",");
                Console.Write(GetString(input.Others) + ",");
                // The last field uses WriteLine with no trailing comma, which ends the row.
                Console.WriteLine(GetString(input.Id));

                ++i;
            }
        }

        /// <summary>
        /// Concatenating a null int? with an empty string yields an empty cell. For example, a
        /// MaxLength of null prints nothing and 20 prints "20". The row counter i converts
        /// implicitly to int?.
        /// </summary>
        private static string GetString(int? value)
        {
            return value + "";
        }
        /// <summary>
        /// Null becomes an empty string before escaping, so missing text gives an empty cell.
        /// </summary>
        private static string GetString(string str)
        {
            return Escape(str ?? "");
        }
        private static string GetString(ComponentType type)
        {
            return GetTypeString(type);
        }
        /// <summary>
        /// True prints a filled-circle mark and false leaves the cell empty.
        /// </summary>
        private static string GetString(bool value)
        {
            if (value) return "●";
            return "";
        }
        /// <summary>
        /// An enum value not listed here throws out of Main, leaving the rows already written in
        /// the output.
        /// </summary>
        private static string GetTypeString(ComponentType type)
        {
            switch (type)
            {
                case ComponentType.Label:
                    return "ラベル";
                case ComponentType.Link:
                    return "リンク";
                case ComponentType.TextBox:
                    return "テキストボックス";
                case ComponentType.Password:
                    return "パスワード";
                case ComponentType.File:
                    return "ファイル選択";
                case ComponentType.CheckBox:
                    return "チェックボックス";
                case ComponentType.RadioButton:
                    return "ラジオボタン";
                case ComponentType.Hidden:
                    return "Hidden";
                case ComponentType.Submit:
                    return "送信ボタン";
                case ComponentType.Reset:
                    return "リセットボタン";
                case ComponentType.Button:
                    return "ボタン";
                case ComponentType.ImageButton:
                    return "イメージボタン";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
