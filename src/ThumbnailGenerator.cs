/*
 * A Windows Forms tool that lets the user pick image files and writes a resized copy of each one
 * next to the original, scaled to fit inside a width-by-height box while keeping the aspect ratio.
 * Controls live in private fields exposed through properties whose setters detach event handlers
 * from the old control and attach them to the new one, so the designer's property assignments wire
 * up the handlers. Browse opens a multi-select file dialog, and its FileOk handler appends the
 * chosen paths to the list box. Generate runs ValidateForm, calls CreateThumbnail for every listed
 * path, then clears the list. Text box handlers reject non-numeric sizes as they are typed and
 * warn when the filename suffix is emptied.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ThumbnailGenerator
{
    public class Form1 : Form
    {
        /// <summary>
        /// Backing fields for the designer-created controls; each is read and replaced through the
        /// same-named property below, whose setter moves event subscriptions along with the
        /// control.
        /// </summary>
        [AccessedThroughProperty("txtAddToFileName")]
        private TextBox _txtAddToFileName;
        [AccessedThroughProperty("GroupBox1")]
        private GroupBox _GroupBox1;
        [AccessedThroughProperty("OpenFileDialog1")]
        private OpenFileDialog _OpenFileDialog1;
        [AccessedThroughProperty("txtWidth")]
        private TextBox _txtWidth;
        [AccessedThroughProperty("Label4")]
        private Label _Label4;
        [AccessedThroughProperty("Label3")]
        private Label _Label3;
        [AccessedThroughProperty("Label2")]
        private Label _Label2;
        [AccessedThroughProperty("LinkLabel1")]
        private LinkLabel _LinkLabel1;
        [AccessedThroughProperty("Label1")]
        private Label _Label1;
        [AccessedThroughProperty("lbxFileNames")]
        private ListBox _lbxFileNames;
        [AccessedThroughProperty("Button2")]
        private Button _Button2;
        [AccessedThroughProperty("txtHeight")]
        private TextBox _txtHeight;
        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; the container then releases every
            // component registered with it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds only the most recent dialog selection, while the list box accumulates paths across
        /// selections.
        /// </summary>
        private string[] FileNames;

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs such as
        /// OpenFileDialog; Main shows this form as the application's window.
        /// </summary>
        [STAThread()]
        public static void Main()
        {
            Application.Run(new Form1());
        }

        public Form1()
        {
            // Subscribing before InitializeComponent works because Load fires only when the form
            // is first shown.
            Load += new EventHandler(Form1_Load);
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        internal virtual OpenFileDialog OpenFileDialog1
        {
            get
            {
                return _OpenFileDialog1;
            }
            // Synchronized locks the form instance for this setter, which unhooks FileOk from the
            // outgoing dialog before storing the new one. A replaced dialog therefore stops
            // calling into this form, and the new one is wired at once.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_OpenFileDialog1 != null)
                {
                    _OpenFileDialog1.FileOk -= OpenFileDialog1_FileOk;
                }
                _OpenFileDialog1 = value;
                if (_OpenFileDialog1 != null)
                {
                    _OpenFileDialog1.FileOk += OpenFileDialog1_FileOk;
                }
            }
        }

        internal virtual GroupBox GroupBox1
        {
            get
            {
                return _GroupBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_GroupBox1 != null)
                {
                    _GroupBox1.Enter -= GroupBox1_Enter;
                }
                _GroupBox1 = value;
                if (_GroupBox1 != null)
                {
                    _GroupBox1.Enter += GroupBox1_Enter;
                }
            }
        }

        internal virtual Label Label4
        {
            get
            {
                return _Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // No handlers are attached for this label, so the setter only stores the control.
                if (_Label4 != null)
                {

                }

                _Label4 = value;
                if (_Label4 != null)
                {

                }
            }
        }

        internal virtual Label Label3
        {
            get
            {
                return _Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Label3 != null)
                {

                }

                _Label3 = value;
                if (_Label3 != null)
                {

                }
            }
        }

        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Label2 != null)
                {

                }

                _Label2 = value;
                if (_Label2 != null)
                {

                }
            }
        }

        internal virtual TextBox txtHeight
        {
            get
            {
                return _txtHeight;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_txtHeight != null)
                {
                    _txtHeight.TextChanged -= txtHeight_TextChanged;
                }

                _txtHeight = value;
                // The handler is attached before InitializeComponent sets Text to 90, so that
                // assignment already runs the numeric check, and the default passes silently.
                if (_txtHeight != null)
                {
                    _txtHeight.TextChanged += txtHeight_TextChanged;
                }
            }
        }

        internal virtual TextBox txtWidth
        {
            get
            {
                return _txtWidth;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_txtWidth != null)
                {
                    _txtWidth.TextChanged -= txtWidth_TextChanged;
                }

                _txtWidth = value;
                // Same pattern as txtHeight; the designer's default of 120 passes the numeric
                // check when it is assigned.
                if (_txtWidth != null)
                {
                    _txtWidth.TextChanged += txtWidth_TextChanged;
                }
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Label1 != null)
                {
                    _Label1.Click -= Label1_Click;
                }
                _Label1 = value;
                if (_Label1 != null)
                {
                    _Label1.Click += Label1_Click;
                }
            }
        }

        internal virtual TextBox txtAddToFileName
        {
            get
            {
                return _txtAddToFileName;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_txtAddToFileName != null)
                {
                    _txtAddToFileName.TextChanged -= txtAddToFileName_TextChanged;
                }

                _txtAddToFileName = value;
                // Attached before the designer sets the suffix to -thumb, which is non-empty and
                // so raises no warning.
                if (_txtAddToFileName != null)
                {
                    _txtAddToFileName.TextChanged += txtAddToFileName_TextChanged;
                }
            }
        }

        internal virtual ListBox lbxFileNames
        {
            get
            {
                return _lbxFileNames;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_lbxFileNames != null)
                    _lbxFileNames.SelectedIndexChanged -= lbxFileNames_SelectedIndexChanged;
                _lbxFileNames = value;
                if (_lbxFileNames != null)
                    _lbxFileNames.SelectedIndexChanged += lbxFileNames_SelectedIndexChanged;
            }
        }

        internal virtual Button Button1
        {
            get
            {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Button1 != null)
                {
                    _Button1.Click -= Button1_Click;
                }
                _Button1 = value;
                // Browse (Button1) and Generate (Button2) reach their Click handlers only through
                // these setters, because the designer code assigns the properties rather than the
                // fields.
                if (_Button1 != null)
                {
                    _Button1.Click += Button1_Click;
                }
            }
        }

        internal virtual Button Button2
        {
            get
            {
                return _Button2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Button2 != null)
                {
                    _Button2.Click -= Button2_Click;
                }
                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += Button2_Click;
                }
            }
        }

        internal virtual LinkLabel LinkLabel1
        {
            get
            {
                return _LinkLabel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_LinkLabel1 != null)
                    _LinkLabel1.LinkClicked -= LinkLabel1_LinkClicked;
                _LinkLabel1 = value;
                if (_LinkLabel1 != null)
                    _LinkLabel1.LinkClicked += LinkLabel1_LinkClicked;
            }
        }
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.OpenFileDialog1 = new OpenFileDialog();
            this.GroupBox1 = new GroupBox();
            this.Button2 = new Button();
            this.Button1 = new Button();
            this.Label4 = new Label();
            this.Label3 = new Label();
            this.Label2 = new Label();
            this.txtHeight = new TextBox();
            this.txtWidth = new TextBox();
            this.Label1 = new Label();
            this.txtAddToFileName = new TextBox();
            this.lbxFileNames = new ListBox();
            this.LinkLabel1 = new LinkLabel();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.DefaultExt = "jpg";
            this.OpenFileDialog1.Filter = "All Files|*.*";
            this.OpenFileDialog1.Multiselect = true;
            this.OpenFileDialog1.Title = "Select Images...";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.Button2);
            this.GroupBox1.Controls.Add(this.Button1);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.txtHeight);
            this.GroupBox1.Controls.Add(this.txtWidth);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.txtAddToFileName);
            this.GroupBox1.Controls.Add(this.lbxFileNames);
            this.GroupBox1.Location = new Point(8, 8);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(456, 256);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            // 
            // Button2
            // 
            this.Button2.Location = new Point(152, 224);
            this.Button2.Name = "Button2";
            this.Button2.Size = new Size(112, 24);
            this.Button2.TabIndex = 21;
            this.Button2.Text = "Generate";
            // 
            // Button1
            // 
            this.Button1.Location = new Point(336, 136);
            this.Button1.Name = "Button1";
            this.Button1.Size = new Size(104, 23);
            this.Button1.TabIndex = 20;
            this.Button1.Text = "Browse";
            // 
            // Label4
            // 
            this.Label4.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Label4.Location = new Point(8, 160);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(136, 24);
            this.Label4.TabIndex = 19;
            this.Label4.Text = "Dimensions";
            // 
            // Label3
            // 
            this.Label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Label3.Location = new Point(160, 136);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(40, 23);
            this.Label3.TabIndex = 17;
            this.Label3.Text = "Height";
            this.Label3.TextAlign = ContentAlignment.BottomLeft;
            // 
            // Label2
            // 
            this.Label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Label2.Location = new Point(216, 136);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(40, 23);
            this.Label2.TabIndex = 16;
            this.Label2.Text = "Width";
            this.Label2.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txtHeight
            // 
            this.txtHeight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtHeight.Location = new Point(160, 160);
            this.txtHeight.MaxLength = 4;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new Size(40, 20);
            this.txtHeight.TabIndex = 15;
            this.txtHeight.Text = "90";
            // 
            // txtWidth
            // 
            this.txtWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtWidth.Location = new Point(216, 160);
            this.txtWidth.MaxLength = 4;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new Size(40, 20);
            this.txtWidth.TabIndex = 14;
            this.txtWidth.Text = "120";
            // 
            // Label1
            // 
            this.Label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Label1.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Label1.Location = new Point(8, 184);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(136, 32);
            this.Label1.TabIndex = 13;
            this.Label1.Text = "Append to filename";
            this.Label1.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txtAddToFileName
            // 
            this.txtAddToFileName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtAddToFileName.Location = new Point(160, 192);
            this.txtAddToFileName.Name = "txtAddToFileName";
            this.txtAddToFileName.TabIndex = 12;
            this.txtAddToFileName.Text = "-thumb";
            // 
            // lbxFileNames
            // 
            this.lbxFileNames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbxFileNames.Location = new Point(8, 16);
            this.lbxFileNames.Name = "lbxFileNames";
            this.lbxFileNames.Size = new Size(432, 108);
            this.lbxFileNames.TabIndex = 11;
            // 
            // LinkLabel1
            // 
            this.LinkLabel1.Location = new Point(152, 280);
            this.LinkLabel1.Name = "LinkLabel1";
            this.LinkLabel1.Size = new Size(168, 16);
            this.LinkLabel1.TabIndex = 1;
            this.LinkLabel1.TabStop = true;
            this.LinkLabel1.Tag = "";
            this.LinkLabel1.Text = "Increase Your Web Site Traffic";
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(472, 310);
            this.Controls.Add(this.LinkLabel1);
            this.Controls.Add(this.GroupBox1);
            this.Icon = (Icon)(resources.GetObject("$this.Icon"));
            this.Name = "Form1";
            this.Text = "Maximum Traffic Thumbnail Creator";
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region "Methods"

        private void Form1_Load(object sender, EventArgs e)
        {
        }


        private void btnSelect_Click(object sender, EventArgs e)
        {
            Interaction.MsgBox("hi");
            OpenFileDialog1.ShowDialog();
        }
        private void OpenFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Appends rather than replaces, so browsing again adds to what is already listed, and
            // a path picked twice is listed and processed twice.
            FileNames = OpenFileDialog1.FileNames;
            foreach ( string FileName in FileNames)
            {
                lbxFileNames.Items.Add(FileName);
            }
        }
        private void btnGo_Click(object sender, EventArgs e)
        {
            string FileName = null;
            if (ValidateForm()==true)
            {
                foreach (string FileName_loopVariable in FileNames)
                {
                    FileName = FileName_loopVariable;
                    CreateThumbnail(FileName);
                }
                lbxFileNames.Items.Clear();
                MessageBox.Show("Thumbnails have now been generated!" + FileName);
            }

        }
        private void CreateThumbnail(string filepath)
        {
            // GetThumbnailImage requires an abort delegate; ThumbnailCallback returns false, so
            // generation is not cancelled.
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            Image imgsource;
            try
            {
                imgsource = Image.FromFile(filepath);
            }
            catch (OutOfMemoryException)
            {
                // GDI+ reports a file that is not an image as out of memory.
                Interaction.MsgBox("This file is not an image and was skipped: " + filepath);
                return;
            }
            // ValidateForm has already checked that both boxes are non-empty and at least 1, so
            // neither divisor below is zero.
            int ThumbNailWidth = Conversions.ToInteger(txtWidth.Text);
            int ThumbNailHeight = Conversions.ToInteger(txtHeight.Text);

            int sourceWidth = imgsource.Width;
            int sourceHeight = imgsource.Height;
            string newFileName = null;
            double old_ratio = (double)(sourceWidth) / sourceHeight;
            Image myThumb;
            double thumbHeight, thumbWidth;
            // Each ratio says how many source pixels map to one box pixel along that axis; a
            // source smaller than the box gives ratios below 1 and is enlarged to fit.
            double horizontalRatio = (double)(sourceWidth) / ThumbNailWidth;
            double verticalRatio = (double)(sourceHeight) / ThumbNailHeight;
            // Dividing both sides by the larger ratio makes the tighter dimension match the box
            // exactly and the other fall inside it. Example: 1600x900 into 120x90 gives ratios
            // 13.33 and 10, and dividing by 13.33 yields 120x67.5.
            if (horizontalRatio > verticalRatio)
            {
                thumbHeight = (double)(sourceHeight) / horizontalRatio;
                thumbWidth = (double)(sourceWidth) / horizontalRatio;
            }
            else
            {
                // Example: 900x1600 into 120x90 gives ratios 7.5 and 17.78, and dividing by 17.78
                // yields 50.625x90.
                thumbHeight = (double)(sourceHeight) / verticalRatio;
                thumbWidth = (double)(sourceWidth) / verticalRatio;
            }
            // Math.Round uses banker's rounding, so 67.5 becomes 68 and 50.625 becomes 51.
            myThumb = imgsource.GetThumbnailImage(Convert.ToInt32(Math.Round(thumbWidth)), Convert.ToInt32(Math.Round(thumbHeight)), myCallback, IntPtr.Zero);

            // C:\pics\a.jpg with suffix -thumb becomes C:\pics\a-thumb.jpg; with an empty suffix
            // the output path equals the source path.
            newFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filepath), System.IO.Path.GetFileNameWithoutExtension(filepath) + this.txtAddToFileName.Text + System.IO.Path.GetExtension(filepath));
            // RawFormat is read before Dispose so the thumbnail keeps the source's format.
            // Disposing the source first releases the lock Image.FromFile holds on the file, which
            // saving over the original would otherwise run into.
            System.Drawing.Imaging.ImageFormat sourceFormat = imgsource.RawFormat;
            imgsource.Dispose();
            myThumb.Save(newFileName, sourceFormat);
            myThumb.Dispose();
        }
        /// <summary>
        /// Returning false tells GDI+ to continue building the thumbnail.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

        #region "Validation Methods"
        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            // Empty text is allowed so the user can clear the box, and so the reset below does not
            // repeat the message when TextChanged fires again.
            if (Operators.CompareString(txtWidth.Text, "", false) != 0)
                if ((Information.IsNumeric(this.txtWidth.Text) == false))
                {
                    Interaction.MsgBox("Please enter a Numeric value");
                    // Clearing the box leaves it empty until the user types again; ValidateForm
                    // then blocks generation.
                    txtWidth.Text = "";
                }
        }
        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            if (Operators.CompareString(txtHeight.Text, "", false) != 0)
                if ((Information.IsNumeric(this.txtHeight.Text) == false))
                {
                    Interaction.MsgBox("Please enter a numeric value");
                    txtHeight.Text = "";
                }
        }

        private void txtAddToFileName_TextChanged(object sender, EventArgs e)
        {
            // An empty suffix makes CreateThumbnail's output path equal its input, so each source
            // would be replaced by its thumbnail. The warning shows on each edit that leaves the
            // box empty but does not block generation.
            if (Operators.CompareString(txtAddToFileName.Text, "", false) == 0)
            {
                string msg = "Warning! You are about to overwrite your original images ";
                msg += "with thumbnails. ";
                msg += "This is an irreversible function!";
                Interaction.MsgBox(msg);
            }
        }
        private bool ValidateForm()

        {
            // Checks run in order and stop at the first failure, so each attempt shows one
            // message. Because || short-circuits, ToInteger never sees empty text. A value like -3
            // passes the IsNumeric check while typing but is rejected here as below 1.
            if (this.lbxFileNames.Items.Count < 1)
            {
                Interaction.MsgBox("Please Select a File");
                return false;
            }
            else if (Operators.CompareString(txtWidth.Text, "", false) == 0 || Conversions.ToInteger(txtWidth.Text) < 1)
            {
                Interaction.MsgBox("Please Select a Width");
                return false;
            }
            else if (Operators.CompareString(txtHeight.Text, "", false) == 0 || Conversions.ToInteger(txtHeight.Text) < 1)
            {
                Interaction.MsgBox("Please Select a Height");
                return false;
            }
            else
            {
                return true;
            }

        }
        #endregion

        private void Label1_Click(object sender, EventArgs e)
        {

        }

        private void GroupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void lbxFileNames_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Selected paths arrive through OpenFileDialog1_FileOk; the result ShowDialog returns
            // is not used here.
            OpenFileDialog1.ShowDialog();
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            string FileName = null;
            if (ValidateForm() == true)
            {
                // Iterates the list box items rather than the FileNames field, so every path
                // chosen across all Browse rounds is processed, and FileName ends as the last path
                // handled.
                foreach (string FileName_loopVariable in lbxFileNames.Items)
                {
                    FileName = FileName_loopVariable;
                    CreateThumbnail(FileName);
                }
                // After clearing, the next Generate needs a new selection, or ValidateForm stops
                // it with Please Select a File.
                lbxFileNames.Items.Clear();
                Interaction.MsgBox("Thumbnails have now been generated in. Location of the last file " + FileName);
            }
        }

        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes a fixed web address to Process.Start, which on .NET Framework opens it with
            // the shell's default handler.
            System.Diagnostics.Process.Start("http://www.sample-vendor.example/?mttg");

        }
        #endregion
    }
	
}
