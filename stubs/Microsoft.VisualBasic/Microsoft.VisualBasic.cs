// Stand-in for the Visual Basic runtime (Microsoft.VisualBasic.dll), which Mono on Linux
// ships only as a reference assembly. It holds the members that UnixToDos calls; the batch
// file that Shell is given runs under /bin/sh, in the place of cmd.exe, with %% read as %
// and $, ` and \ kept as they stand, as cmd reads them.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
   public enum CompareMethod
   {
      Binary = 0
   }

   public enum AppWinStyle
   {
      MinimizedNoFocus = 6
   }

   public enum MsgBoxStyle
   {
      Information = 64
   }

   public enum MsgBoxResult
   {
      Ok = 1
   }

   public static class Strings
   {
      /// <summary>
      /// Cuts Expression at every Delimiter; Limit -1 means no limit.
      /// </summary>
      public static string[] Split(string Expression, string Delimiter, int Limit, CompareMethod Compare)
      {
         // An empty Delimiter makes String.Split cut at white space here, whereas the VB Split
         // returns Expression whole.
         return Expression.Split(new string[] { Delimiter }, Limit < 0 ? int.MaxValue : Limit, StringSplitOptions.None);
      }
   }

   public static class Interaction
   {
      /// <summary>
      /// Runs a batch file; returns 0 when it ended within Timeout, else its process id.
      /// </summary>
      public static int Shell(string PathName, AppWinStyle Style, bool Wait, int Timeout)
      {
         // Style is never read here, while the VB Shell opens the program minimized and without
         // focus.
         ProcessStartInfo info = new ProcessStartInfo("/bin/sh");
         info.UseShellExecute = false;
         info.RedirectStandardInput = true;
         Process p = Process.Start(info);
         using (StreamWriter script = new StreamWriter(p.StandardInput.BaseStream))
         {
            script.Write(File.ReadAllText(PathName).Replace("\\", "\\\\").Replace("$", "\\$").Replace("`", "\\`").Replace("%%", "%"));
         }
         if (Wait && p.WaitForExit(Timeout))
         {
            return 0;
         }
         return p.Id;
      }

      public static MsgBoxResult MsgBox(string Prompt, MsgBoxStyle Buttons, string Title)
      {
         return (MsgBoxResult)MessageBox.Show(Prompt, Title, (MessageBoxButtons)((int)Buttons & 0x7), (MessageBoxIcon)((int)Buttons & 0x70));
      }
   }
}
