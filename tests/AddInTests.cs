/*
 * Tests the add-in's menu and its commands against Host's Word. Each command test makes a fresh
 * Host holding the text, narrows the selection, builds the menu and clicks one item by its tag. It
 * then reads back the document's marking, the results file and the message box count. The results
 * file path and the message box counter are static and shared, so every assertion reads what the
 * latest Run left.
 */
namespace Word2003Tools4Zenvator.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Microsoft.Office.Core;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Word2003Tools4Zenvator.Example;
    using Xunit;

    // One class: the commands share one results file, so its tests run one at a time.
    public class AddInTests
    {
        private const string MSG_NOTHING_FOUND = "Nothing found in selected text or no text selected";

        // The add-in starts once an AppDomain (Globals.ThisAddIn), so the commands' tests build the menu
        // as ThisAddIn_Startup does, then click the item; the selection runs from selectionStart to the end.
        private static Host Run(string text, string tag, int selectionStart = 0)
        {
            // Deleting first means a file left by an earlier test cannot satisfy this test's
            // assertions.
            if (File.Exists(Host.ResultsFile)) File.Delete(Host.ResultsFile);
            Host host = new Host(text);
            // Host's constructor leaves the whole text selected; only the start moves here, and
            // the end stays at text.Length.
            host.Word.Selection.SetRange(selectionStart, text.Length);
            new CustomMenu(host.Word);
            host.Click(tag);
            return host;
        }

        [Fact]
        public void StartReplacesAStaleMenuAndShutdownRemovesIt()
        {
            Host host = new Host("");
            CommandBarControls menuBar = host.Word.CommandBars.ActiveMenuBar.Controls;
            // A popup tagged MENU_ID already sits on the bar before Start, so a Count of 1
            // afterwards shows that Start replaced it instead of adding a second menu.
            menuBar.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, Type.Missing).Tag = Host.MENU_ID;

            IStartup addIn = host.Start();
            Assert.Equal(1, menuBar.Count);
            CommandBarPopup menu = host.Menu;
            Assert.Equal("&Zenvator's tools", menu.Caption);
            List<string> captions = new List<string>();
            for (int i = 1; i <= menu.Controls.Count; i++)
                captions.Add(menu.Controls[i].Caption);
            Assert.Equal(new[] { "Extract suspicious &initials...", "&Preview in red authors in selected text...",
                "Set small &caps for authors in selected text", "Extract YYYY &years...", "Extract text between &parenthesis..." }, captions);

            addIn.OnShutdown();
            Assert.Equal(0, menuBar.Count);
        }

        /// <summary>
        /// In these rows, "J. Smith", "mc.", "0999", "98", "()" and ")x(" appear in the text but
        /// are expected in no output line.
        /// </summary>
        [Theory]
        [InlineData("MI00", "McGregor met J.R.R. Tolkien and É.B. Smith, not J. Smith or mc.", new[] { "Mc", "J.R.R.", "É.B." })]
        [InlineData("MI03", "Born 1937, moved 2004; not 0999 or 98.", new[] { "1937", "2004" })]
        [InlineData("MI04", "(1998) and (see SMITH, J.) but not () or )x(.", new[] { "(1998)", "(see SMITH, J.)" })]
        public void ExtractWritesEachMatchOnALine(string tag, string text, string[] matches)
        {
            Run(text, tag);
            Assert.Equal(matches, File.ReadAllLines(Host.ResultsFile));
        }

        [Fact]
        public void PreviewHighlightsEachAuthorRed()
        {
            // Only the selection's matches: not the same name before it, nor the name in other case within it.
            Host host = Run("SMITH, J. (1998). See Smith, J. and SMITH, J. and DE LA CRUZ, A.-B.", "MI01", 18);
            Assert.Equal("SMITH, J. (1998). See Smith, J. and <red>SMITH, J.</red> and <red>DE LA CRUZ, A.-B.</red>", host.MarkedText());
            Assert.Equal(new[] { "SMITH, J.", "DE LA CRUZ, A.-B." }, File.ReadAllLines(Host.ResultsFile));
            Assert.Equal(0, Host.MessageBoxes);
        }

        [Fact]
        public void SmallCapsRecasesEachAuthorAndSaysWhere()
        {
            Host host = Run("See SMITH, J. and DE LA CRUZ, A.-B. (1998).", "MI02");
            // Each author keeps its first letter upper case and the rest go lower case under small
            // caps, so "SMITH, J." reads "Smith, j.", while the results file keeps the names as
            // found and one message box is shown.
            Assert.Equal("See <sc>Smith, j.</sc> and <sc>De la cruz, a.-b.</sc> (1998).", host.MarkedText());
            Assert.Equal(new[] { "SMITH, J.", "DE LA CRUZ, A.-B." }, File.ReadAllLines(Host.ResultsFile));
            Assert.Equal(1, Host.MessageBoxes);
        }

        [Fact]
        public void NothingFoundIsSaid()
        {
            // With empty text the selection is empty; ReadAllText is compared whole, so the file
            // holds the message alone with no line break.
            Run("", "MI01");
            Assert.Equal(MSG_NOTHING_FOUND, File.ReadAllText(Host.ResultsFile));
            Assert.Equal(1, Host.MessageBoxes);

            // A new Host resets MessageBoxes. "A. Smith" has a single initial, and it is expected
            // to give the same message as no match.
            Run("No initials here, A. Smith.", "MI00");
            Assert.Equal(MSG_NOTHING_FOUND, File.ReadAllText(Host.ResultsFile));
        }
    }
}
