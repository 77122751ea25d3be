namespace Word2003Tools4Zenvator.Example
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    /// <summary>
    ///   Does the host's part, as Word and its VSTO runtime do: a document with the given text selected, the add-in
    ///   loaded, its menu items clicked; message boxes, which are forms under Mono, are closed, as a user closes them,
    ///   and counted.
    /// </summary>
    public class Host : IRuntimeServiceProvider, IHostItemProvider
    {
        public const string MENU_ID = "Pelvatros-Zenvatorstools";
        public static readonly string ResultsFile = Path.Combine(@"c:\Temp", "Word3Tools4Zenvator.tmp.txt");
        // Message boxes shown since the last Host was made.
        public static int MessageBoxes;

        public readonly Microsoft.Office.Interop.Word.Application Word = new Microsoft.Office.Interop.Word.Application();
        private readonly int length;

        static Host()
        {
            // Static, so the handler is added only once however many Hosts are made. Every form
            // open when the message loop goes idle, as it does under a modal message box, is
            // closed.
            System.Windows.Forms.Application.Idle += CloseMessageBoxes;
        }

        public Host(string text)
        {
            Word.Selection.Text = text;
            // MarkedText walks only this many characters, the length of the text at construction.
            length = text.Length;
            // The count is static, so each new Host starts it again from zero.
            MessageBoxes = 0;
        }

        public object GetService(Type serviceType)
        {
            // Only IHostItemProvider is served; any other service asked for gets null.
            return serviceType == typeof(IHostItemProvider) ? this : null;
        }

        public void GetHostObject(string primaryType, string primaryCookie, out object hostObject)
        {
            hostObject = primaryType == "Microsoft.Office.Interop.Word.Application" && primaryCookie == "Application" ? Word : null;
        }

        // Loads the add-in as the VSTO runtime does.
        public IStartup Start()
        {
            IStartup addIn = new ThisAddIn(this);
            addIn.Initialize();
            addIn.InitializeDataBindings();
            addIn.FinishInitialization();
            return addIn;
        }

        public CommandBarPopup Menu
        {
            // Null when no popup with MENU_ID is left anywhere on the menu bar.
            get { return (CommandBarPopup)Word.CommandBars.ActiveMenuBar.FindControl(MsoControlType.msoControlPopup, Type.Missing, MENU_ID, true, true); }
        }

        public void Click(string tag)
        {
            ((CommandBarButton)Word.CommandBars.ActiveMenuBar.FindControl(MsoControlType.msoControlButton, Type.Missing, tag, true, true)).Execute();
        }

        // The document's text, its runs in small caps and highlighted red marked.
        public string MarkedText()
        {
            StringBuilder marked = new StringBuilder();
            bool smallCaps = false, red = false;
            // Runs one past the last character, where the range is empty and both flags are false,
            // so a tag still open is closed. For "ab" with b red this gives "a<red>b</red>".
            for (int i = 0; i <= length; i++)
            {
                Word.Selection.SetRange(i, Math.Min(i + 1, length));
                Range character = Word.Selection.Range;
                bool nowSmallCaps = i < length && character.Font.SmallCaps == 1;
                bool nowRed = i < length && character.HighlightColorIndex == WdColorIndex.wdRed;
                if (nowSmallCaps != smallCaps) marked.Append(nowSmallCaps ? "<sc>" : "</sc>");
                if (nowRed != red) marked.Append(nowRed ? "<red>" : "</red>");
                marked.Append(character.Text);
                smallCaps = nowSmallCaps;
                red = nowRed;
            }
            return marked.ToString();
        }

        private static void CloseMessageBoxes(object sender, EventArgs e)
        {
            // Copied first, since closing a form takes it out of OpenForms while the loop runs.
            foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(System.Windows.Forms.Application.OpenForms)))
            {
                MessageBoxes++;
                form.Close();
            }
        }
    }
}
