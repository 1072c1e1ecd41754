/*
 * Runs the program's entry point on HTML saved to temporary files and checks the CSV rows it
 * prints, including a merge that keeps hand-edited cells of an earlier output.
 */
using System;
using System.IO;
using System.Linq;
using HtmlInputExtractor.Common;
using Xunit;

namespace HtmlInputExtractor.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// After the Value cell, these 24 commas leave the cells from TabOrder through Id empty.
        /// </summary>
        private const string Blanks = ",,,,,,,,,,,,,,,,,,,,,,,,";

        /// <summary>
        /// Runs the program through its entry point and returns its rows, the header first.
        /// </summary>
        private static string[] Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            typeof(HtmlInput).Assembly.EntryPoint.Invoke(null, new object[] { args });
            // Dropping empty entries removes the blank after the last newline, so rows[0] is the
            // header.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string Save(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void NoArgumentPrintsUsage()
        {
            Assert.Equal("usage: HtmlInputExtractor <input> [<old_output>]", Run()[0]);
        }

        [Fact]
        public void ExtractPrintsOneRowPerItem()
        {
            // The page has one element per type. TYPE=PASSWORD checks that the type attribute
            // matches in any case, the select yields no row, and the label text collapses to "Name
            // & more".
            string page = Save("<form><label> Name &amp;\n more</label>"
                + "<input id=n name=n tabindex=2 maxlength=10 value='a,\"b'>"
                + "<input TYPE=PASSWORD name=p><input type=file name=f><input type=checkbox name=c>"
                + "<input type=radio name=r><input type=hidden name=h><input type=submit name=s>"
                + "<button type=reset name=x></button><button type=button name=b></button><button name=g></button>"
                + "<input type=image name=i><textarea name=t>hi</textarea><select name=no></select>"
                + "<a href=/home>Home</a></form>");

            var rows = Run(page);
            Assert.Equal("ラベル テキストボックス パスワード ファイル選択 チェックボックス ラジオボタン Hidden 送信ボタン"
                + " リセットボタン ボタン 送信ボタン イメージボタン テキストボックス リンク",
                string.Join(" ", rows[1..].Select(row => row.Split(',')[2])));
            Assert.Equal("1,Name & more,ラベル," + Blanks, rows[1]);
            // The value a,"b is quoted with its quote doubled; tabindex goes to column 4,
            // maxlength to column 14, and the id to the last column.
            Assert.Equal("2,n,テキストボックス,\"a,\"\"b\",2,,,,,,,,,,10,,,,,,,,,,,,,n", rows[2]);
            Assert.Equal("13,t,テキストボックス,hi" + Blanks, rows[13]);
            Assert.Equal("14,Home,リンク,,,,,,,,,,,,,,,,,/home,,,,,,,,", rows[14]);
        }

        [Fact]
        public void MergeKeepsHandFilledCells()
        {
            // Builds an old output from a first page, then marks u required with ● and gives the
            // first radio the Value on and the Others cell "x,y".
            string old = Save(string.Join("\n", Run(Save(
                "<input name=u maxlength=5><input type=radio name=r><input type=radio name=r>")))
                .Replace("1,u,テキストボックス,,,,,,,,,,", "1,u,テキストボックス,,,,,,,,,,●")
                .Replace("2,r,ラジオボタン" + Blanks, "2,r,ラジオボタン,on,,,,,,,,,,,,,,,,,,,,,,,\"x,y\","));
            string page = Save("<input name=new><input name=u maxlength=8><input type=radio name=r><input type=radio name=r>");

            // The second radio pairs with the unedited old row because the first match is removed
            // from the old rows; u takes maxlength 8 from the page but keeps ●.
            Assert.Equal(new[]
            {
                "1,new,テキストボックス," + Blanks,
                "2,u,テキストボックス,,,,,,,,,,●,,8,,,,,,,,,,,,,",
                "3,r,ラジオボタン,on,,,,,,,,,,,,,,,,,,,,,,,\"x,y\",",
                "4,r,ラジオボタン," + Blanks,
            }, Run(page, old)[1..]);
        }
    }
}
