namespace Word2003Tools4Zenvator
{
    using System;
    using Microsoft.Office.Interop.Word;
    using Microsoft.Office.Core;

    /*
      ////      //////      /////   MOST IMPORTANT: READ ME BEFORE EDITING!!!
      ////     ////  //     ////
      ////    ////          //// DO NOT EDIT OR REMOVE anything below marked
      ////    ////          //// DO NOT EDIT OR REMOVE anything below marked
      ////    ////          //// DO NOT EDIT OR REMOVE anything below marked
      ////    ////          //// DO NOT EDIT OR REMOVE anything below marked
      ////    ////          //// DO NOT EDIT OR REMOVE anything below marked
      ////    ////          //// DO NOT EDIT OR REMOVE anything below marked
      ////     ////  //     ////
      //////  //////      /////   DO NOT EDIT OR REMOVE anything below marked
    */

    internal partial class CustomMenu
    {
        #region PATTERNS & BUTTONS
        private const string AUTHORS_PATTERN = "[A-ZÖÄÜÉÈÏÍ][-A-ZÖÄÜÉÈÏÍ ]*[,][ ](([A-Z][.][- ][A-Z][.][- ][A-Z][.])|([A-Z][.][- ][A-Z][.])|([A-Z][.]))";
        private CommandBarButton menuCommand00;
        private CommandBarButton menuCommand01;
        private CommandBarButton menuCommand02;
        private CommandBarButton menuCommand03;
        private CommandBarButton menuCommand04;
        private object missing = System.Type.Missing;
        #endregion

        //######################### DO NOT EDIT BELOW !!!!!!!!!!!!!!!################################
        private string MENU_ID = "Pelvatros-Zenvatorstools";
        private string MENU_CAPTION = "&Zenvator's tools";
        //######################### EDIT BELOW TO ADD YOUR COMMANDS###################
        private string MENU_ITEM0_ID = "MI00";
        private string MENU_ITEM1_ID = "MI01";
        private string MENU_ITEM2_ID = "MI02";
        private string MENU_ITEM3_ID = "MI03";
        private string MENU_ITEM4_ID = "MI04";
        private string MENU_ITEM0_CAPTION = "Extract suspicious &initials...";
        private string MENU_ITEM1_CAPTION = "&Preview in red authors in selected text...";
        private string MENU_ITEM2_CAPTION = "Set small &caps for authors in selected text";
        private string MENU_ITEM3_CAPTION = "Extract YYYY &years...";
        private string MENU_ITEM4_CAPTION = "Extract text between &parenthesis...";

        private int MENU_ITEM0_FACEID = 489;
        private int MENU_ITEM1_FACEID = 44;
        private int MENU_ITEM2_FACEID = 44;
        private int MENU_ITEM3_FACEID = 489;
        private int MENU_ITEM4_FACEID = 489;
        //######################### DO NOT EDIT BELOW !!!!!!!!!!!!!!!#######################################

        
        public CustomMenu(Microsoft.Office.Interop.Word.Application appli)
        {
            CheckIfMenuBarExistsAndDelete(appli, MENU_ID);
            AddMenuBar(appli);
        }
        #region Methods ##########################################################################################################

        #region Code for 'Word's Menu' ---------------Add (and delete) a menu entry 

        //check if the custom menu already exists (if it does then it's deleted)
        private void CheckIfMenuBarExistsAndDelete(Microsoft.Office.Interop.Word.Application appli, string menuId)
        {
            CommandBarPopup barPopup = (CommandBarPopup)appli.CommandBars.ActiveMenuBar.FindControl
                (Microsoft.Office.Core.MsoControlType.msoControlPopup, System.Type.Missing, menuId, true, true);

            if (barPopup != null)
                barPopup.Delete(true);
        }

        public void Delete(Microsoft.Office.Interop.Word.Application appli)
        {
            CheckIfMenuBarExistsAndDelete(appli, MENU_ID);
        }


        //add the custom menu and its commands to Word's menu bar
        private void AddMenuBar(Microsoft.Office.Interop.Word.Application appli)
        {
            CommandBarPopup menuBar = (CommandBarPopup)appli.CommandBars.ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, missing, missing, missing, missing);
            menuBar.Caption = MENU_CAPTION;
            menuBar.Tag = MENU_ID;

            AddMenuCommand(menuBar, ref menuCommand00, MENU_ITEM0_ID, MENU_ITEM0_CAPTION, menuCommand0_Click, MENU_ITEM0_FACEID);
            AddMenuCommand(menuBar, ref menuCommand01, MENU_ITEM1_ID, MENU_ITEM1_CAPTION, menuCommand1_Click, MENU_ITEM1_FACEID);
            AddMenuCommand(menuBar, ref menuCommand02, MENU_ITEM2_ID, MENU_ITEM2_CAPTION, menuCommand2_Click, MENU_ITEM2_FACEID);
            AddMenuCommand(menuBar, ref menuCommand03, MENU_ITEM3_ID, MENU_ITEM3_CAPTION, menuCommand3_Click, MENU_ITEM3_FACEID);
            AddMenuCommand(menuBar, ref menuCommand04, MENU_ITEM4_ID, MENU_ITEM4_CAPTION, menuCommand4_Click, MENU_ITEM4_FACEID);
        }

        private void AddMenuCommand(CommandBarPopup cmdBarControl, ref CommandBarButton menuCommand, string cmdID, string cmdCAPTION, _CommandBarButtonEvents_ClickEventHandler clickHandler, int faceID)
        {
            menuCommand = (CommandBarButton)cmdBarControl.Controls.Add(MsoControlType.msoControlButton, missing, missing, missing, missing);
            menuCommand.Caption = cmdCAPTION;
            menuCommand.Tag = cmdID; //set the tag to our command id for retrieving it later if need be

            menuCommand.FaceId = faceID;


            menuCommand.Click += clickHandler;
        }
        #endregion


        //************ event handlers of the menu commands
        //################################## Code for 'My Script' Actions ##########################################

        void menuCommand0_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Commands.ExtractPattern((Microsoft.Office.Interop.Word.Application)Ctrl.Application, "Mc|[A-ZÖÄÜÉÈÏÍ][.][A-ZÖÄÜÉÈÏÍ][.][A-ZÖÄÜÉÈÏÍ][.]|[A-ZÖÄÜÉÈÏÍ][.][A-ZÖÄÜÉÈÏÍ][.]");
        }

        void menuCommand1_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Commands.SetAuthorsNames((Microsoft.Office.Interop.Word.Application)Ctrl.Application, AUTHORS_PATTERN, true);
        }

        void menuCommand2_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Commands.SetAuthorsNames((Microsoft.Office.Interop.Word.Application)Ctrl.Application, AUTHORS_PATTERN, false);
        }

        void menuCommand3_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Commands.ExtractPattern((Microsoft.Office.Interop.Word.Application)Ctrl.Application, "[1-9][0-9][0-9][0-9]");
        }

        void menuCommand4_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Commands.ExtractPattern((Microsoft.Office.Interop.Word.Application)Ctrl.Application, @"[\(][^\)]+[\)]");
        }
        #endregion Methods
    }
}
