/*
 * Gives a small window that converts every file in one directory by writing one "unix2dos" line
 * per matching file into the batch file ewd.bat and running it. Convert reads the directory and
 * extension boxes, filters the directory's files by extension (or takes them all when the
 * extension box holds "ALL"), writes the batch file, runs it and waits, then reports how many
 * lines it queued. The checkbox drives the "ALL" mode by rewriting the extension box. Each control
 * is held in a private field behind a property whose setter moves its event handlers, so replacing
 * a control keeps the wiring. Dispose empties ewd.bat when the form goes away.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace unixtodosw
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
      private System.Windows.Forms.ToolTip _ToolTip1;

      /// <summary>
      /// The setter is Synchronized, so it locks on this form instance. The empty null checks mean
      /// swapping this control attaches no handlers.
      /// </summary>
      internal virtual System.Windows.Forms.ToolTip ToolTip1
      {
         get
         {
            return this._ToolTip1;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._ToolTip1 != null)
            {
            }
            this._ToolTip1 = value;
            if (this._ToolTip1 != null)
            {
            }
         }
      }

      private System.Windows.Forms.TextBox _TextBoxIN;

      internal virtual System.Windows.Forms.TextBox TextBoxIN
      {
         get
         {
            return this._TextBoxIN;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._TextBoxIN != null)
            {
            }
            this._TextBoxIN = value;
            if (this._TextBoxIN != null)
            {
            }
         }
      }

		[STAThread]
		public static void Main()
		{
			// Runs the message loop until this form closes.
			Application.Run(new Form1());
		}

      public Form1()
      {
         // Load is hooked before InitializeComponent builds the controls. Form1_Load is empty, so
         // the event has no effect.
         this.Load += new System.EventHandler(this.Form1_Load);
         InitializeComponent();
      }

		private System.Windows.Forms.Button _ButtonConvert;

      internal virtual System.Windows.Forms.Button ButtonConvert
      {
         get
         {
            return this._ButtonConvert;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            // Unhooks Click from the old button before storing the new one. Without this, a
            // replaced button would still call ButtonConvert_Click. InitializeComponent assigns
            // through this property, which is how the handler first gets attached.
            if (this._ButtonConvert != null)
            {
               this._ButtonConvert.Click -= new System.EventHandler(this.ButtonConvert_Click);
            }
            this._ButtonConvert = value;
            if (this._ButtonConvert != null)
            {
               this._ButtonConvert.Click += new System.EventHandler(this.ButtonConvert_Click);
            }
         }
      }

      private System.Windows.Forms.Button _ButtonAbout;

      internal virtual System.Windows.Forms.Button ButtonAbout
      {
         get
         {
            return this._ButtonAbout;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._ButtonAbout != null)
            {
               this._ButtonAbout.Click -= new System.EventHandler(this.ButtonAbout_Click);
            }
            this._ButtonAbout = value;
            if (this._ButtonAbout != null)
            {
               this._ButtonAbout.Click += new System.EventHandler(this.ButtonAbout_Click);
            }
         }
      }

      private System.Windows.Forms.Label _Label1;

      internal virtual System.Windows.Forms.Label Label1
      {
         get
         {
            return this._Label1;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._Label1 != null)
            {
               this._Label1.Click -= new System.EventHandler(this.Label1_Click);
            }
            this._Label1 = value;
            if (this._Label1 != null)
            {
               this._Label1.Click += new System.EventHandler(this.Label1_Click);
            }
         }
      }

      private System.Windows.Forms.CheckBox _CheckBox1;

      private System.Windows.Forms.TextBox _TextBoxExtension;

      internal virtual System.Windows.Forms.TextBox TextBoxExtension
      {
         get
         {
            return this._TextBoxExtension;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._TextBoxExtension != null)
            {
            }
            this._TextBoxExtension = value;
            if (this._TextBoxExtension != null)
            {
            }
         }
      }

      private System.Windows.Forms.Button _ButtonClose;

      private System.Windows.Forms.Label _Label2;

      internal virtual System.Windows.Forms.Label Label2
      {
         get
         {
            return this._Label2;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._Label2 != null)
            {
            }
            this._Label2 = value;
            if (this._Label2 != null)
            {
            }
         }
      }

      internal virtual System.Windows.Forms.Button ButtonClose
      {
         get
         {
            return this._ButtonClose;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._ButtonClose != null)
            {
               this._ButtonClose.Click -= new System.EventHandler(this.ButtonClose_Click);
            }
            this._ButtonClose = value;
            if (this._ButtonClose != null)
            {
               this._ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            }
         }
      }

      internal virtual System.Windows.Forms.CheckBox CheckBox1
      {
         get
         {
            return this._CheckBox1;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            // Same unhook and rehook pattern as the buttons, for CheckedChanged. This keeps the
            // "ALL" toggle tied to whichever checkbox is current.
            if (this._CheckBox1 != null)
            {
               this._CheckBox1.CheckedChanged -= new System.EventHandler(this.CheckBox1_CheckedChanged);
            }
            this._CheckBox1 = value;
            if (this._CheckBox1 != null)
            {
               this._CheckBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
            }
         }
      }

      /// <summary>
      /// Shows "Working..." and then "Done." around a conversion run.
      /// </summary>
      private System.Windows.Forms.Label _LabelStatus;

      internal virtual System.Windows.Forms.Label LabelStatus
      {
         get
         {
            return this._LabelStatus;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (this._LabelStatus != null)
            {
            }
            this._LabelStatus = value;
            if (this._LabelStatus != null)
            {
            }
         }
      }
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// On an explicit dispose, ewd.bat is truncated to an empty file so the last run's commands
      /// are not left behind. The path is relative, so this file is the one in the process's
      /// current directory, the same one ButtonConvert_Click writes.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            //emptying temporary batch file
            new System.IO.StreamWriter("ewd.bat").Close();
            if (this.components != null)
            {
               this.components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      [System.Diagnostics.DebuggerStepThrough]
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
         this.TextBoxIN = new System.Windows.Forms.TextBox();
         this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.TextBoxExtension = new System.Windows.Forms.TextBox();
         this.ButtonConvert = new System.Windows.Forms.Button();
         this.ButtonAbout = new System.Windows.Forms.Button();
         this.Label1 = new System.Windows.Forms.Label();
         this.ButtonClose = new System.Windows.Forms.Button();
         this.Label2 = new System.Windows.Forms.Label();
         this.CheckBox1 = new System.Windows.Forms.CheckBox();
         this.LabelStatus = new System.Windows.Forms.Label();
         this.SuspendLayout();
         //
         //TextBoxIN
         //
         this.TextBoxIN.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.TextBoxIN.Location = new System.Drawing.Point(6, 40);
         this.TextBoxIN.Name = "TextBoxIN";
         this.TextBoxIN.Size = new System.Drawing.Size(296, 13);
         this.TextBoxIN.TabIndex = 0;
         this.TextBoxIN.Text = "c:\\unixfilesin";
         this.ToolTip1.SetToolTip(this.TextBoxIN, "Directory that holds Unix text files");
         //
         //TextBoxExtension
         //
         this.TextBoxExtension.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.TextBoxExtension.Location = new System.Drawing.Point(6, 104);
         this.TextBoxExtension.Name = "TextBoxExtension";
         this.TextBoxExtension.Size = new System.Drawing.Size(218, 13);
         this.TextBoxExtension.TabIndex = 9;
         this.TextBoxExtension.Text = "txt";
         this.ToolTip1.SetToolTip(this.TextBoxExtension, "Convert files with this extension.");
         //
         //ButtonConvert
         //
         this.ButtonConvert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.ButtonConvert.Location = new System.Drawing.Point(9, 140);
         this.ButtonConvert.Name = "ButtonConvert";
         this.ButtonConvert.Size = new System.Drawing.Size(56, 21);
         this.ButtonConvert.TabIndex = 2;
         this.ButtonConvert.Text = "Convert";
         //
         //ButtonAbout
         //
         this.ButtonAbout.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.ButtonAbout.Location = new System.Drawing.Point(141, 140);
         this.ButtonAbout.Name = "ButtonAbout";
         this.ButtonAbout.Size = new System.Drawing.Size(52, 21);
         this.ButtonAbout.TabIndex = 4;
         this.ButtonAbout.Text = "About";
         //
         //Label1
         //
         this.Label1.Location = new System.Drawing.Point(5, 18);
         this.Label1.Name = "Label1";
         this.Label1.Size = new System.Drawing.Size(171, 16);
         this.Label1.TabIndex = 5;
         this.Label1.Text = "Directory path to Unix text files";
         //
         //ButtonClose
         //
         this.ButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.ButtonClose.Location = new System.Drawing.Point(75, 140);
         this.ButtonClose.Name = "ButtonClose";
         this.ButtonClose.Size = new System.Drawing.Size(54, 21);
         this.ButtonClose.TabIndex = 7;
         this.ButtonClose.Text = "Exit";
         //
         //Label2
         //
         this.Label2.Location = new System.Drawing.Point(5, 80);
         this.Label2.Name = "Label2";
         this.Label2.Size = new System.Drawing.Size(219, 16);
         this.Label2.TabIndex = 8;
         this.Label2.Text = "File extension filter (separate with spaces)";
         //
         //CheckBox1
         //
         this.CheckBox1.Location = new System.Drawing.Point(248, 77);
         this.CheckBox1.Name = "CheckBox1";
         this.CheckBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.CheckBox1.TabIndex = 10;
         this.CheckBox1.Text = "All extensions";
         //
         //LabelStatus
         //
         this.LabelStatus.Location = new System.Drawing.Point(208, 143);
         this.LabelStatus.Name = "LabelStatus";
         this.LabelStatus.Size = new System.Drawing.Size(128, 16);
         this.LabelStatus.TabIndex = 11;
         //
         //Form1
         //
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(354, 176);
         this.Controls.Add(this.LabelStatus);
         this.Controls.Add(this.CheckBox1);
         this.Controls.Add(this.TextBoxExtension);
         this.Controls.Add(this.Label2);
         this.Controls.Add(this.ButtonClose);
         this.Controls.Add(this.Label1);
         this.Controls.Add(this.ButtonAbout);
         this.Controls.Add(this.ButtonConvert);
         this.Controls.Add(this.TextBoxIN);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.Name = "Form1";
         this.Text = "UnixToDos text file converter";
         this.TransparencyKey = System.Drawing.Color.DimGray;
         this.ResumeLayout(false);
      }

      private void FolderBrowserDialog1_HelpRequest(object sender, System.EventArgs e)
      {
     
      }
      ///<summary>
      ///Files to Dos text files.
      ///</summary>
      private void ButtonConvert_Click(object sender, System.EventArgs e)
      {
         // Set before the work starts. The handler runs on the UI thread, so the rest of this
         // method blocks the window.
         LabelStatus.Text = "Working...";
        

         int iIndex;
         string strCheck, strOUT, strFext;
         string [] Filelist;
         string [] arrExtension;

         System.IO.StreamWriter objStream;

         // Splits on single spaces. For example, "txt log" gives the tokens "txt" and "log", and
         // each one is matched against every file.
         arrExtension = Strings.Split(TextBoxExtension.Text, " ", -1, CompareMethod.Binary);
         
         // Lists only the directory's top-level files. A missing or invalid path throws here,
         // before ewd.bat is opened.
         Filelist = System.IO.Directory.GetFiles(TextBoxIN.Text);

         // Opens ewd.bat, replacing any earlier contents, in the current directory.
         objStream = new System.IO.StreamWriter("ewd.bat");
         
         // Counts the lines written to the batch file. That count becomes the number shown in the
         // final message.
         iIndex = 0;

         foreach (string sIn in Filelist)
         {

            // GetExtension keeps the leading dot, and lowercasing makes matching case-insensitive.
            // For example, "Readme.TXT" gives ".txt", which matches the token "txt" once a dot is
            // added and it is lowercased.
            strCheck = System.IO.Path.GetExtension(sIn);
            strCheck = strCheck.ToLower();

            // The all-files branch is taken only when the box holds exactly "ALL", the value the
            // checkbox writes. The comparison is ordinal, so "all" is treated as an ordinary
            // extension.
            if (String.CompareOrdinal(TextBoxExtension.Text,"ALL")!=0)
            {
                foreach (string ex in arrExtension)
                {
                    strFext = "." + ex.ToLower();

                    if(String.Compare(strFext, strCheck) == 0)
                    {
                        objStream.WriteLine("unix2dos " + QuoteBatchArgument(sIn));
                        iIndex += 1;
                    }
                }
            }
                  
            else
            {
               objStream.WriteLine("unix2dos " + QuoteBatchArgument(sIn));
               iIndex += 1;
            }

        
         }

         // The file must be flushed and closed before Shell runs it, or the batch could see a
         // partial file.
         objStream.Flush();
         objStream.Close();
                           
         if(iIndex > 0)
         {
            // Runs only when at least one line was written. The true argument with
            // Timeout.Infinite waits for the batch to finish, so "Done." and the count appear only
            // after the conversion ends.
            Interaction.Shell("ewd.bat", AppWinStyle.MinimizedNoFocus, true, System.Threading.Timeout.Infinite);
            
         }

         LabelStatus.Text = "Done.";

         // The figure is the number of lines queued, not a result read back from unix2dos.
         strOUT = Convert.ToString(iIndex) + " message(s) converted.";
         Interaction.MsgBox(strOUT, MsgBoxStyle.Information, "UnixToDos");
                                    
      }

      /// <summary>
      /// Wraps a path in double quotes so spaces in it survive as a single batch argument. Each %
      /// is doubled so the batch interpreter does not expand it as a variable. For example,
      /// C:\a%b.txt becomes "C:\a%%b.txt".
      /// </summary>
      private static string QuoteBatchArgument(string value)
      {
         return "\"" + value.Replace("%", "%%") + "\"";
      }

      private void ButtonAbout_Click(object sender, System.EventArgs e)
      {
         string strCopyright;
         strCopyright = "Batch unix to Dos" + Environment.NewLine + "text file conversion" + Environment.NewLine + "utility." + Environment.NewLine + Environment.NewLine;
         strCopyright += "Requirements: " + Environment.NewLine+ ".NET 1.1 runtime" + Environment.NewLine + Environment.NewLine;
         strCopyright += "(c) 2005-2006, ElneNo"; 
              
         Interaction.MsgBox(strCopyright, MsgBoxStyle.Information, "UnixToDos");

      }
      private void Form1_Load(object sender, System.EventArgs e)
      {
           
      }

      private void ButtonClose_Click(object sender, System.EventArgs e)
      {
         // Closes whichever form is currently active. When that is this form, Application.Run
         // returns and the program ends.
         Form.ActiveForm.Close();
      }

      private void Label1_Click(object sender, System.EventArgs e)
      {
      }

      private void CheckBox1_CheckedChanged(object sender, System.EventArgs e)
      {
         // Checking the box forces "ALL" and locks the text box. Unchecking it always restores
         // "txt", which discards anything the user typed before checking.
         if(CheckBox1.Checked)
         {
            TextBoxExtension.Text = "ALL";
            TextBoxExtension.Enabled = false;
         }
         else
         {
            TextBoxExtension.Text = "txt";
            TextBoxExtension.Enabled = true;
         }
      }
   }

}
