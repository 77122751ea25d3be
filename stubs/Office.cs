// Stand-in for Office's command bars (Microsoft.Office.Core), which no registry serves: a tree of menu controls
// with only the members that the add-in and its host call.
namespace Microsoft.Office.Core
{
    using System;
    using System.Collections.Generic;

    public enum MsoControlType
    {
        msoControlButton = 1,
        msoControlPopup = 10
    }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars
    {
        private readonly CommandBar activeMenuBar;

        public CommandBars(object application)
        {
            activeMenuBar = new CommandBar(application);
        }

        public CommandBar ActiveMenuBar
        {
            get { return activeMenuBar; }
        }
    }

    public class CommandBar
    {
        private readonly CommandBarControls controls;

        internal CommandBar(object application)
        {
            controls = new CommandBarControls(application);
        }

        public CommandBarControls Controls
        {
            get { return controls; }
        }

        public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible, object Recursive)
        {
            // Id and Visible are ignored here, so only type, tag and the recursive flag choose the
            // control; Office also matches by Id and, when Visible is true, searches only visible
            // controls.
            return controls.Find((MsoControlType)Type, (string)Tag, (bool)Recursive);
        }
    }

    public class CommandBarControls
    {
        private readonly object application;
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        internal CommandBarControls(object application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return controls.Count; }
        }

        // Office counts its controls from 1.
        public CommandBarControl this[object Index]
        {
            get { return controls[(int)Index - 1]; }
        }

        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            // Id, Parameter, Before and Temporary are ignored in this stub: every control goes to
            // the end of the list and is kept, while Office inserts before the Before position and
            // drops Temporary controls when the application closes.
            CommandBarControl control = (MsoControlType)Type == MsoControlType.msoControlPopup
                ? (CommandBarControl)new CommandBarPopup(application) : new CommandBarButton();
            control.Type = (MsoControlType)Type;
            control.Application = application;
            control.Parent = this;
            controls.Add(control);
            return control;
        }

        internal void Remove(CommandBarControl control)
        {
            controls.Remove(control);
        }

        internal CommandBarControl Find(MsoControlType type, string tag, bool recursive)
        {
            foreach (CommandBarControl control in controls)
            {
                if (control.Type == type && control.Tag == tag) return control;
                CommandBarPopup popup = control as CommandBarPopup;
                CommandBarControl found = recursive && popup != null ? popup.Controls.Find(type, tag, true) : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public class CommandBarControl
    {
        internal CommandBarControls Parent;

        public MsoControlType Type { get; internal set; }
        public object Application { get; internal set; }
        public string Caption { get; set; }
        public string Tag { get; set; }

        public void Delete(object Temporary)
        {
            Parent.Remove(this);
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        private readonly CommandBarControls controls;

        internal CommandBarPopup(object application)
        {
            controls = new CommandBarControls(application);
        }

        public CommandBarControls Controls
        {
            get { return controls; }
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        public int FaceId { get; set; }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        // As Office does when the item is clicked.
        public void Execute()
        {
            bool cancelDefault = false;
            if (Click != null) Click(this, ref cancelDefault);
        }
    }
}
