// Stand-in for Word 2003 (Microsoft.Office.Interop.Word), which no registry serves: one document in memory, its text
// and, for each character, its small caps and highlight, with only the members that the add-in and its host call.
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Microsoft.Office.Core;

    public enum WdUnits
    {
        wdCharacter = 1
    }

    public enum WdMovementType
    {
        wdMove = 0,
        wdExtend = 1
    }

    public enum WdCharacterCase
    {
        wdLowerCase = 0,
        wdUpperCase = 1
    }

    public enum WdColorIndex
    {
        wdRed = 6
    }

    public class Application
    {
        internal readonly StringBuilder Text = new StringBuilder();
        internal readonly List<int> SmallCaps = new List<int>();
        internal readonly List<WdColorIndex> Highlight = new List<WdColorIndex>();
        private readonly Selection selection;
        private readonly CommandBars commandBars;

        public Application()
        {
            selection = new Selection(this);
            commandBars = new CommandBars(this);
        }

        public Selection Selection
        {
            get { return selection; }
        }

        public CommandBars CommandBars
        {
            get { return commandBars; }
        }
    }

    public class Range
    {
        // What Word answers for a property that differs over the range.
        internal const int wdUndefined = 9999999;
        internal readonly Application application;
        private readonly int start;
        private readonly int end;

        internal Range(Application application, int start, int end)
        {
            this.application = application;
            this.start = start;
            this.end = end;
        }

        public string Text
        {
            get { return application.Text.ToString(start, end - start); }
            set
            {
                // Text written here gets no small caps and no highlight, whereas Word gives
                // replacing text the formatting of the text it replaces.
                application.Text.Remove(start, end - start).Insert(start, value);
                application.SmallCaps.RemoveRange(start, end - start);
                application.SmallCaps.InsertRange(start, new int[value.Length]);
                application.Highlight.RemoveRange(start, end - start);
                application.Highlight.InsertRange(start, new WdColorIndex[value.Length]);
            }
        }

        public WdCharacterCase Case
        {
            set
            {
                for (int i = start; i < end; i++)
                    application.Text[i] = value == WdCharacterCase.wdUpperCase ? char.ToUpper(application.Text[i]) : char.ToLower(application.Text[i]);
            }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public WdColorIndex HighlightColorIndex
        {
            get { return Get(application.Highlight, (WdColorIndex)wdUndefined); }
            set { Set(application.Highlight, value); }
        }

        internal T Get<T>(List<T> values, T undefined)
        {
            for (int i = start + 1; i < end; i++)
                if (!values[i].Equals(values[start])) return undefined;
            return values[start];
        }

        internal void Set<T>(List<T> values, T value)
        {
            for (int i = start; i < end; i++)
                values[i] = value;
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public int SmallCaps
        {
            get { return range.Get(range.application.SmallCaps, Range.wdUndefined); }
            set { range.Set(range.application.SmallCaps, value); }
        }
    }

    public class Selection
    {
        private readonly Application application;
        private int start;
        private int end;

        internal Selection(Application application)
        {
            this.application = application;
        }

        public string Text
        {
            get { return Range.Text; }
            set
            {
                Range.Text = value;
                end = start + value.Length;
            }
        }

        public Range Range
        {
            get { return new Range(application, start, end); }
        }

        internal int Start
        {
            get { return start; }
        }

        public Find Find
        {
            get { return new Find(this, application); }
        }

        public void SetRange(int Start, int End)
        {
            start = Start;
            end = End;
        }

        // Only the character unit is modelled, as the arrow keys move.
        public void MoveLeft(ref object Unit, ref object Count, ref object Extend)
        {
            // Word's MoveLeft and MoveRight return how many units they moved; here they return
            // nothing, and with wdExtend only the end moves and it stops at the start, where Word
            // lets the active end pass the anchor.
            Move(-(int)Count, (WdMovementType)Extend);
        }

        public void MoveRight(ref object Unit, ref object Count, ref object Extend)
        {
            Move((int)Count, (WdMovementType)Extend);
        }

        private void Move(int count, WdMovementType extend)
        {
            if (extend == WdMovementType.wdExtend)
                end = Math.Max(start, Math.Min(application.Text.Length, end + count));
            else if (start != end)
                SetRange(count < 0 ? start : end, count < 0 ? start : end);
            else
                start = end = Math.Max(0, Math.Min(application.Text.Length, start + count));
        }
    }

    public class Find
    {
        private readonly Selection selection;
        private readonly Application application;

        internal Find(Selection selection, Application application)
        {
            this.selection = selection;
            this.application = application;
        }

        // No formatting is searched for in this stand-in.
        public void ClearFormatting()
        {
        }

        // Looks forward from the selection's start for the text, ignoring case unless MatchCase is true; a hit is
        // selected.
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKana, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            // Only FindText and MatchCase are read here; Word also applies MatchWholeWord,
            // Forward, Wrap, Replace and the other options, which this stub ignores.
            string text = (string)FindText;
            int found = application.Text.ToString().IndexOf(text, selection.Start,
                true.Equals(MatchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            if (found < 0) return false;
            selection.SetRange(found, found + text.Length);
            return true;
        }
    }
}
