/*
 * A fixed tool-window dialog that collects an id and a key in two groups and registers a license.
 * Its TextChanged handlers form a chain: the id box enables the first group, the first group
 * enables the second, and the second enables OK. Each field unlocks the next only at an exact
 * length. A handler calls the next one with a null sender to re-check the fields further down
 * without moving focus. A mouse press on the first group can fill both groups from clipboard text.
 * OK passes all three values to LicenseManager, then writes the license and closes, or reports the
 * failure.
 */
namespace Exchanger {
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class RegForm : global::System.Windows.Forms.Form {
        
        /// <summary>
        /// The first key group must be exactly this many characters before the second group is
        /// enabled.
        /// </summary>
        private const int GROUP1_LEN = 8;
        
        /// <summary>
        /// The second key group must be exactly this many characters before OK is enabled.
        /// </summary>
        private const int GROUP2_LEN = 16;
        
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Button okButton;
        
        private global::System.Windows.Forms.Button cButton;
        
        private global::System.Windows.Forms.Label serLabel;
        
        private global::System.Windows.Forms.Label idLabel;
        
        private global::FilteredTextBox idTextBox;
        
        private global::System.Windows.Forms.PictureBox kPictureBox;
        
        private global::System.Windows.Forms.TextBox ser1TextBox;
        
        private global::System.Windows.Forms.Button buyButton;
        
        private global::System.Windows.Forms.Panel bottomPanel;
        
        private global::System.Windows.Forms.Splitter bottomSplitter;
        
        private global::System.Windows.Forms.TextBox ser2TextBox;
        
        internal RegForm() {
            this.InitializeComponent();
        }
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RegForm));
            this.idLabel = new global::System.Windows.Forms.Label();
            this.serLabel = new global::System.Windows.Forms.Label();
            this.cButton = new global::System.Windows.Forms.Button();
            this.okButton = new global::System.Windows.Forms.Button();
            this.kPictureBox = new global::System.Windows.Forms.PictureBox();
            this.buyButton = new global::System.Windows.Forms.Button();
            this.ser1TextBox = new global::System.Windows.Forms.TextBox();
            this.bottomPanel = new global::System.Windows.Forms.Panel();
            this.bottomSplitter = new global::System.Windows.Forms.Splitter();
            this.ser2TextBox = new global::System.Windows.Forms.TextBox();
            this.idTextBox = new global::FilteredTextBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.kPictureBox)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // idLabel
            // 
            resources.ApplyResources(this.idLabel, "idLabel");
            this.idLabel.Name = "idLabel";
            // 
            // serLabel
            // 
            resources.ApplyResources(this.serLabel, "serLabel");
            this.serLabel.Name = "serLabel";
            // 
            // cButton
            // 
            this.cButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cButton, "cButton");
            this.cButton.Name = "cButton";
            this.cButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new global::System.EventHandler(this.okButton_Click);
            // 
            // kPictureBox
            // 
            this.kPictureBox.BackColor = global::System.Drawing.Color.Transparent;
            resources.ApplyResources(this.kPictureBox, "kPictureBox");
            this.kPictureBox.Name = "kPictureBox";
            this.kPictureBox.TabStop = false;
            // 
            // buyButton
            // 
            resources.ApplyResources(this.buyButton, "buyButton");
            this.buyButton.Name = "buyButton";
            this.buyButton.UseVisualStyleBackColor = true;
            this.buyButton.Click += new global::System.EventHandler(this.buyButton_Click);
            // 
            // ser1TextBox
            // 
            resources.ApplyResources(this.ser1TextBox, "ser1TextBox");
            this.ser1TextBox.ForeColor = global::System.Drawing.Color.Red;
            this.ser1TextBox.Name = "ser1TextBox";
            this.ser1TextBox.TextChanged += new global::System.EventHandler(this.ser1TextBox_TextChanged);
            this.ser1TextBox.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.ser1TextBox_MouseDown);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = global::System.Drawing.SystemColors.Control;
            this.bottomPanel.Controls.Add(this.buyButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cButton);
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            // 
            // bottomSplitter
            // 
            this.bottomSplitter.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.bottomSplitter.Cursor = global::System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.bottomSplitter, "bottomSplitter");
            this.bottomSplitter.Name = "bottomSplitter";
            this.bottomSplitter.TabStop = false;
            // 
            // ser2TextBox
            // 
            resources.ApplyResources(this.ser2TextBox, "ser2TextBox");
            this.ser2TextBox.Name = "ser2TextBox";
            this.ser2TextBox.TextChanged += new global::System.EventHandler(this.ser2TextBox_TextChanged);
            // 
            // idTextBox
            // 
            resources.ApplyResources(this.idTextBox, "idTextBox");
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.TextChanged += new global::System.EventHandler(this.idTextBox_TextChanged);
            // 
            // RegForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cButton;
            this.Controls.Add(this.ser2TextBox);
            this.Controls.Add(this.bottomSplitter);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.ser1TextBox);
            this.Controls.Add(this.kPictureBox);
            this.Controls.Add(this.idTextBox);
            this.Controls.Add(this.serLabel);
            this.Controls.Add(this.idLabel);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((global::System.ComponentModel.ISupportInitialize)(this.kPictureBox)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Passing a null sender re-checks the whole chain without taking focus. For example,
        /// deleting one character from a 12-character id disables the first group, which disables
        /// the second group and OK in turn.
        /// </summary>
        private void idTextBox_TextChanged(object sender, global::System.EventArgs e) {
            if ((this.idTextBox.TextLength == 12)) {
                this.ser1TextBox.Enabled = true;
                this.ser1TextBox_TextChanged(null, null);
            }
            else {
                this.ser1TextBox.Enabled = false;
                this.ser1TextBox_TextChanged(null, null);
            }
        }
        
        private void ser1TextBox_TextChanged(object sender, global::System.EventArgs e) {
            // The Enabled check stops eight characters left in a disabled first group from
            // unlocking the second group.
            if ((this.ser1TextBox.Enabled && (this.ser1TextBox.Text.Length == GROUP1_LEN))) {
                this.ser2TextBox.Enabled = true;
                // Only a real edit, which has a non-null sender, moves the caret forward. A
                // re-check started from the id box leaves focus where it is.
                if ((sender != null)) {
                    this.ser2TextBox.Focus();
                    this.ser2TextBox.SelectAll();
                }
                this.ser2TextBox_TextChanged(null, null);
            }
            else {
                this.ser2TextBox.Enabled = false;
                this.ser2TextBox_TextChanged(null, null);
            }
        }
        
        private void ser2TextBox_TextChanged(object sender, global::System.EventArgs e) {
            if ((this.ser2TextBox.Enabled && (this.ser2TextBox.Text.Length == GROUP2_LEN))) {
                this.okButton.Enabled = true;
            }
            else {
                this.okButton.Enabled = false;
            }
            // Emptying the second group by typing disables it and sends focus back to the first
            // group so the user can keep erasing. Re-checks with a null sender skip this step.
            if (((sender != null) 
                        && (this.ser2TextBox.Text.Length == 0))) {
                this.ser2TextBox.Enabled = false;
                this.ser1TextBox.Focus();
                this.ser1TextBox.SelectAll();
            }
        }
        
        private void ser1TextBox_MouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e) {
            string text = global::System.Windows.Forms.Clipboard.GetText(global::System.Windows.Forms.TextDataFormat.Text);
            // Clipboard text such as "ABCDEFGH-0123456789ABCDEF" splits into 8 and 16 characters
            // and is accepted. Text with no dash, or with more than one, gives a part count other
            // than two and is ignored.
            string[] Parts = text.Split('-');
            if (((Parts != null) 
                        && (Parts.Length == 2))) {
                string s1 = Parts[0];
                string s2 = Parts[1];
                if (((s1 != null) 
                            && ((s1.Length == GROUP1_LEN) 
                            && ((s2 != null) && (s2.Length == GROUP2_LEN))))) {
                    // Setting the Text properties raises the TextChanged handlers, which run the
                    // chain and move focus to the second group.
                    global::System.Windows.Forms.Clipboard.Clear();
                    this.ser1TextBox.Text = s1;
                    this.ser2TextBox.Text = s2;
                }
            }
        }
        
        private void okButton_Click(object sender, global::System.EventArgs e) {
            try {
                // If validation or writing throws, the error is reported as a registration failure
                // and the dialog stays open.
                if (global::LicenseManager.ValidateLicense(this.idTextBox.Text, this.ser1TextBox.Text, this.ser2TextBox.Text)) {
                    global::LicenseManager.WriteLicense(this.idTextBox.Text, this.ser1TextBox.Text, this.ser2TextBox.Text);
                    // Setting DialogResult on a form shown modally closes it and returns OK to the
                    // caller.
                    this.DialogResult = global::System.Windows.Forms.DialogResult.OK;
                }
                else {
                    global::System.Windows.Forms.MessageBox.Show(this, global::ResourceText.InvalidKey(), global::ResourceText.TitleInvalidKey(), global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch (global::System.Exception) {
                global::System.Windows.Forms.MessageBox.Show(this, global::ResourceText.RegistrationFailed(), global::ResourceText.TitleRegistrationError(), global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        
        private void buyButton_Click(object sender, global::System.EventArgs e) {
            // The using block disposes the purchase window once its modal display returns.
            using (global::Exchanger.BuyForm window = new BuyForm()) {
                window.ShowDialog(this);
            }
        }
    }
}
