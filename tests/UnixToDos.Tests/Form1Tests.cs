/*
 * Exercises Form1 through its own controls: it clicks buttons with PerformClick and reads back the
 * text boxes, the status label, the batch file ewd.bat in the working directory and the converted
 * files. FolderOfUnixFiles gives each convert test a fresh temporary folder of three files with LF
 * line ends, but all tests read and write the same ewd.bat. Clicks that open a modal message box
 * go through ClickClosingMessageBox, which closes the box from a timer and reports its title, so
 * the click returns instead of blocking.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace unixtodosw
{
   public class Form1Tests
   {
      [Fact]
      public void StartBuildsTheWindowFromItsResources()
      {
         using (Form1 form = new Form1())
         {
            form.Show();
            Assert.Equal(16, form.Icon.Width);
            Assert.Equal("UnixToDos text file converter", form.Text);
            Assert.Equal("c:\\unixfilesin", form.TextBoxIN.Text);
            Assert.Equal("txt", form.TextBoxExtension.Text);
            Assert.False(form.CheckBox1.Checked);
         }
      }

      [Fact]
      public void AllExtensionsSetsTheFilterToAllAndBackToTxt()
      {
         using (Form1 form = new Form1())
         {
            // Ticking the box swaps the filter to ALL and locks the text box; unticking gives back
            // txt and unlocks it.
            form.CheckBox1.Checked = true;
            Assert.Equal("ALL", form.TextBoxExtension.Text);
            Assert.False(form.TextBoxExtension.Enabled);
            form.CheckBox1.Checked = false;
            Assert.Equal("txt", form.TextBoxExtension.Text);
            Assert.True(form.TextBoxExtension.Enabled);
         }
      }

      [Fact]
      public void ExitClosesTheActiveWindowAndEmptiesTheBatchFile()
      {
         // Gives ewd.bat content first, so the empty file asserted at the end shows that Exit
         // emptied it.
         File.WriteAllText("ewd.bat", "unix2dos \"x.txt\"");
         Form1 form = new Form1();
         form.Show();
         form.Activate();
         // Pumps messages for up to ten seconds until this form is Form.ActiveForm, so the Exit
         // click below runs with it active; if that never happens, the loop just ends.
         DateTime end = DateTime.Now.AddSeconds(10);
         while (Form.ActiveForm != form && DateTime.Now < end)
         {
            Application.DoEvents();
         }
         // A random name under the temp folder does not exist, so Convert fails with
         // DirectoryNotFoundException, which PerformClick passes up uncaught.
         form.TextBoxIN.Text = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
         Assert.Throws<DirectoryNotFoundException>(() => form.ButtonConvert.PerformClick());
         // The form is not in a using block because Exit is expected to close and dispose it
         // itself.
         form.ButtonClose.PerformClick();
         Assert.True(form.IsDisposed);
         Assert.Equal("", File.ReadAllText("ewd.bat"));
      }

      [Fact]
      public void ConvertTakesTheFilesOfTheFilterWords()
      {
         string dir = FolderOfUnixFiles();
         File.WriteAllText(Path.Combine(dir, "d.cs"), "1\n2\n");
         File.WriteAllText(Path.Combine(dir, "etxt"), "1\n2\n");
         // etxt ends in txt but has no dot. The % in 50%.txt must appear doubled in the batch
         // line.
         File.WriteAllText(Path.Combine(dir, "50%.txt"), "1\n2\n");
         using (Form1 form = new Form1())
         {
            form.Show();
            form.TextBoxIN.Text = dir;
            // Filter words are separated by spaces; c.dat matches none of them.
            form.TextBoxExtension.Text = "txt log cs";
            Assert.Equal("UnixToDos", ClickClosingMessageBox(form.ButtonConvert));
            Assert.Equal("Done.", form.LabelStatus.Text);
            string[] lines = File.ReadAllLines("ewd.bat");
            // Sorted because the order in which the folder lists its files is not fixed.
            Array.Sort(lines);
            Assert.Equal(new string[] { "unix2dos \"" + Path.Combine(dir, "50%%.txt") + "\"", "unix2dos \"" + Path.Combine(dir, "a.txt") + "\"", "unix2dos \"" + Path.Combine(dir, "b.log") + "\"", "unix2dos \"" + Path.Combine(dir, "d.cs") + "\"" }, lines);
         }
         // Read after the form is disposed; the asserts expect conversion to be done once the
         // Convert click has returned.
         Assert.Equal("1\r\n2\r\n", File.ReadAllText(Path.Combine(dir, "a.txt")));
         Assert.Equal("1\r\n2\r\n", File.ReadAllText(Path.Combine(dir, "b.log")));
         Assert.Equal("1\r\n2\r\n", File.ReadAllText(Path.Combine(dir, "50%.txt")));
         Assert.Equal("1\n2\n", File.ReadAllText(Path.Combine(dir, "c.dat")));
         Assert.Equal("1\n2\n", File.ReadAllText(Path.Combine(dir, "etxt")));
      }

      [Fact]
      public void ConvertWithAllExtensionsTakesEveryFile()
      {
         string dir = FolderOfUnixFiles();
         using (Form1 form = new Form1())
         {
            form.Show();
            form.TextBoxIN.Text = dir;
            form.CheckBox1.Checked = true;
            ClickClosingMessageBox(form.ButtonConvert);
         }
         foreach (string name in new string[] { "a.txt", "b.log", "c.dat" })
         {
            Assert.Equal("1\r\n2\r\n", File.ReadAllText(Path.Combine(dir, name)));
         }
      }

      [Fact]
      public void ConvertWithAFilterThatMatchesNothingConvertsNothing()
      {
         string dir = FolderOfUnixFiles();
         using (Form1 form = new Form1())
         {
            form.Show();
            form.TextBoxIN.Text = dir;
            // An empty filter still writes ewd.bat, but with no lines, and no file changes.
            form.TextBoxExtension.Text = "";
            ClickClosingMessageBox(form.ButtonConvert);
            Assert.Equal("Done.", form.LabelStatus.Text);
            Assert.Empty(File.ReadAllLines("ewd.bat"));
         }
         Assert.Equal("1\n2\n", File.ReadAllText(Path.Combine(dir, "a.txt")));
      }

      [Fact]
      public void AboutShowsTheCopyrightBox()
      {
         using (Form1 form = new Form1())
         {
            form.Show();
            Assert.Equal("UnixToDos", ClickClosingMessageBox(form.ButtonAbout));
         }
      }

      private static string FolderOfUnixFiles()
      {
         string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
         Directory.CreateDirectory(dir);
         foreach (string name in new string[] { "a.txt", "b.log", "c.dat" })
         {
            File.WriteAllText(Path.Combine(dir, name), "1\n2\n");
         }
         return dir;
      }

      private static string ClickClosingMessageBox(Button button)
      {
         string title = null;
         // A WinForms timer ticks on the UI thread. While PerformClick waits in the modal box's
         // message loop, that loop still runs the ticks.
         Timer timer = new Timer();
         timer.Interval = 200;
         timer.Tick += delegate
         {
            foreach (Form open in Application.OpenForms)
            {
               // Any open form that is not a Form1 is taken to be the message box. If none
               // appears, title stays null.
               if (!(open is Form1))
               {
                  title = open.Text;
                  open.Close();
                  // Returns right after Close because closing changes Application.OpenForms, which
                  // would break the enumeration.
                  return;
               }
            }
         };
         timer.Start();
         button.PerformClick();
         // Disposing stops the timer, so it cannot close forms in a later test.
         timer.Dispose();
         return title;
      }
   }
}
