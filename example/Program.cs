/*
 * Reads the document text from the file named by the first argument, starts the add-in and prints
 * its menu. It then clicks the item whose tag is the second argument and prints the marked text,
 * the message box count and the results file. Shutdown comes last so that the final line can
 * report whether it removed the menu.
 */
namespace Word2003Tools4Zenvator.Example
{
    using System;
    using System.IO;
    using Microsoft.Office.Core;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    /// <summary>
    ///   Runs one of the add-in's commands on a text, as a user does in Word: Example.exe document.txt MI00 (to MI04).
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Both arguments are needed: a missing one throws IndexOutOfRangeException where it is
            // first read.
            Host host = new Host(File.ReadAllText(args[0]));
            IStartup addIn = host.Start();
            CommandBarPopup menu = host.Menu;
            Console.WriteLine("Menu " + menu.Caption + ":");
            for (int i = 1; i <= menu.Controls.Count; i++)
                Console.WriteLine("  " + menu.Controls[i].Tag + " " + menu.Controls[i].Caption);

            host.Click(args[1]);
            Console.WriteLine("Document after " + args[1] + " (<sc> small caps, <red> highlighted red):");
            Console.WriteLine(host.MarkedText());
            Console.WriteLine("Message boxes shown: " + Host.MessageBoxes + "; results file " + Host.ResultsFile + ":");
            Console.WriteLine(File.ReadAllText(Host.ResultsFile));

            addIn.OnShutdown();
            Console.WriteLine(host.Menu == null ? "Menu removed at shutdown." : "Menu still there after shutdown.");
        }
    }
}
