/*
 * Runs a regular expression over the text of Word's current selection and writes the matches, one
 * per line, to a single fixed text file under c:\Temp. ExtractPattern only lists them and opens
 * the file in Notepad. SetAuthorsNames also finds each match in the document with Word's Find,
 * then either highlights it in red for a preview or recases it and sets small caps. Both put the
 * not-found message in the output first and drop it once any match exists. WriteToTempFile gets
 * its path from GetTempFilePath.
 */
namespace Word2003Tools4Zenvator
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    internal static class Commands
    {
        private const string MSG_NOT_AVAILABLE = "This feature is not yet available.";
        private const string MSG_SETAUTHORSNAMES_DONE = "The author's names are now with small caps";
        private const string MSG_NOTHING_FOUND = "Nothing found in selected text or no text selected";
        private const string MSG_RESULTS_IN = "Résults in file";
        private const string MSG_PROCESSED_WORDS_IN = "Processed words list is in file";
        private const string TEMP_DIR = @"c:\Temp";
        private const string TEMP_FILE = "Word3Tools4Zenvator.tmp.txt";


        public static void SetAuthorsNames(Microsoft.Office.Interop.Word.Application appli,
            string pattern, bool isPreview)
        {
            // Stays empty when there is no application or selection, which sends the call to the
            // nothing-found branch.
            string strWords = "";
            if (appli != null)
                if (appli.Selection != null)
                    strWords = appli.Selection.Text;

            // When the selection has no match, this message is the whole content of the file.
            StringBuilder buff = new StringBuilder(MSG_NOTHING_FOUND);

            if (!string.IsNullOrEmpty(strWords))
            {
                Regex re = new Regex(pattern, RegexOptions.Compiled);
                MatchCollection m = re.Matches(strWords);
                if (m.Count > 0)
                {
                    // Removes exactly the seeded message, so from here on the file lists only
                    // matches.
                    buff.Remove(0, MSG_NOTHING_FOUND.Length );
                    appli.Selection.Find.ClearFormatting();
                    object Unit1 = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
                    object Count1 = 1;
                    object MoveExtend0 = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
                    object MoveExtend1 = Microsoft.Office.Interop.Word.WdMovementType.wdExtend;
                    object MatchCase1 = true;
                    object MatchCase0 = false;
                    // Collapses the selection with a plain move so the Find calls below search
                    // forward from this point.
                    appli.Selection.MoveLeft(ref Unit1, ref Count1, ref MoveExtend0);
                    foreach (Match mm in m)
                    {
                        object strFindText = mm.Value;
                        object missing = System.Type.Missing;
                        // Searches case-sensitively for the match text. On success the found text
                        // becomes the selection; otherwise nothing is changed or listed for this
                        // match.
                        if (appli.Selection.Find.Execute(ref strFindText, ref MatchCase1, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing))
                        {
                            if (!isPreview)
                            {
                                // Lowercases the match, reselects only its first character to
                                // uppercase it, then finds the whole text again
                                // case-insensitively, because its case no longer equals
                                // strFindText, and sets small caps. For example "ABCD, E. F."
                                // becomes "Abcd, e. f.", so every letter after the first shows as
                                // a small capital.
                                appli.Selection.Range.Case = Microsoft.Office.Interop.Word.WdCharacterCase.wdLowerCase;
                                appli.Selection.MoveLeft(ref Unit1, ref Count1, ref MoveExtend0);
                                appli.Selection.MoveRight(ref Unit1, ref Count1, ref MoveExtend1);
                                appli.Selection.Range.Case = Microsoft.Office.Interop.Word.WdCharacterCase.wdUpperCase;
                                appli.Selection.MoveLeft(ref Unit1, ref Count1, ref MoveExtend0);
                                // Searches from the collapsed point at the start of the match, so
                                // it selects the same occurrence again.
                                appli.Selection.Find.Execute(ref strFindText, ref MatchCase0, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                                appli.Selection.Range.Font.SmallCaps = 1;
                            }
                            if (isPreview)
                            {
                                appli.Selection.Range.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdRed;
                            }
                            // Collapses past the match so the next Find starts after it instead of
                            // finding the same occurrence again.
                            appli.Selection.MoveRight(ref Unit1, ref Count1, ref MoveExtend0);
                            // Only occurrences that Find actually located are listed, duplicates
                            // included.
                            buff.Append(strFindText).Append(System.Environment.NewLine);
                        }
                    }
                }
            }
            else
            {
                // The file is still written below and, in preview, still opened.
                MessageBox.Show(MSG_NOTHING_FOUND, ThisAddIn.ADDIN_TITLE);
            }
            // Replaces the results of any earlier command, since every command writes to this one
            // file.
            WriteToTempFile(buff.ToString());
            if (!isPreview)
            {
                MessageBox.Show(MSG_PROCESSED_WORDS_IN + " " + GetTempFilePath(), ThisAddIn.ADDIN_TITLE);
            }
            if (isPreview)
            {
                System.Diagnostics.Process.Start("notepad.exe", "\"" + GetTempFilePath() + "\"");
            }
        }


        /// <summary>
        /// Creates c:\Temp on demand at each call, so callers need not check that it exists.
        /// </summary>
        private static string GetTempFilePath()
        {
            if (!System.IO.Directory.Exists(TEMP_DIR)) System.IO.Directory.CreateDirectory(TEMP_DIR);
            return Path.Combine(TEMP_DIR, TEMP_FILE);
        }


        private static void WriteToTempFile(string stringToWrite)
        {
            // CreateText truncates an existing file or creates a new one.
            StreamWriter writer = System.IO.File.CreateText(GetTempFilePath());
            writer.Write(stringToWrite);
            writer.Close();
        }

        /// <summary>
        /// Returns true only for two exact strings; any other value, including null, gives false.
        /// </summary>
        private static bool ExcludeFromPatternMatches(string match)
        {
            bool r = false;
            // red exceptions
            if (match == "Napoli, N.") r = true;
            else if (match == "Period, I.") r = true;
            return r;
        }


        /// <summary>
        /// Lists the selection's matches in order, duplicates included, without touching the
        /// document. Notepad opens even when the file holds only the not-found message.
        /// </summary>
        public static void ExtractPattern(Microsoft.Office.Interop.Word.Application appli,
            string pattern)
        {
            string strWords = "";
            if (appli != null)
                if (appli.Selection != null)
                    strWords = appli.Selection.Text;

            StringBuilder buff = new StringBuilder(MSG_NOTHING_FOUND);

            if (!string.IsNullOrEmpty(strWords))
            {
                Regex re = new Regex(pattern, RegexOptions.Compiled);
                MatchCollection m = re.Matches(strWords);
                if (m.Count > 0)
                {
                    buff.Remove(0, MSG_NOTHING_FOUND.Length );
                    foreach (Match mm in m)
                    {
                        buff.Append(mm.Value).Append(System.Environment.NewLine);
                    }
                }
            }
            WriteToTempFile(buff.ToString());
            System.Diagnostics.Process.Start("notepad.exe", "\"" + GetTempFilePath() + "\"" );
        }

        /// <summary>
        /// Shows the not-available notice under the add-in title.
        /// </summary>
        public static void NotYetImplemented()
        {
            MessageBox.Show(MSG_NOT_AVAILABLE, ThisAddIn.ADDIN_TITLE);
        }
    }
}
