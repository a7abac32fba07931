/*
 * Small window that asks for a level name, pre-filled from the level being edited. Pressing Save
 * stores the name, writes the level out with LeveltoXML and updates the editor window title. If
 * followUp is "play", it then opens a Play window titled after the current level, and the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GameplayPrototype
{
    public class Save : Form
    {
        private Button button1;
        private TextBox textBox1;
        private Label label1;
        private IContainer components = null;
        private Level level;
        private String followUp;

        /// <summary>
        /// followUp picks what comes next: "play" opens a Play window after saving.
        /// </summary>
        public Save(Level l, String followUp)
        {
            this.InitializeComponent();
            // Keeps the dialog above the editor and game windows.
            this.TopMost = true;
            this.level = l;
            this.textBox1.Text = l.name;
            this.followUp = followUp;
          
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.SuspendLayout();
            this.button1.Location = new Point(77, 63);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.textBox1.Location = new Point(95, 25);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(100, 20);
            this.textBox1.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(22, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Level Name:";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(235, 112);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Name = "Save";
            this.Text = "Save Level";
            this.Load += new System.EventHandler(this.Save_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            level.name = textBox1.Text;
            // The name is written back before LeveltoXML runs, so the saved data uses the edited
            // name.
            level.LeveltoXML();
            GameEngine.editor.Text = "Editor: " + GameEngine.currentlevel.name;
            if (followUp == "play")
            {
                Play p = new Play();
                p.Text = "Editor: " + GameEngine.currentlevel.name;
                p.Show();
            }
            
            this.Close();

        }

        private void Save_Load(object sender, EventArgs e)
        {
            // Places the dialog at a fixed screen position each time it loads, instead of the
            // system default.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(900, 100);
        }
    }
}
