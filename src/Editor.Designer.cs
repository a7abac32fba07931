namespace GameplayPrototype
{
    partial class Editor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cellLabel = new System.Windows.Forms.Label();
            this.platformButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.platformSpecial = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.platformType = new System.Windows.Forms.NumericUpDown();
            this.enemyButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.enemyType = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.enemyRange = new System.Windows.Forms.NumericUpDown();
            this.enemyReverse = new System.Windows.Forms.CheckBox();
            this.rockButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.rockType = new System.Windows.Forms.NumericUpDown();
            this.removeButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.requiredButton = new System.Windows.Forms.Button();
            this.boardButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.playButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.platformSpecial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.platformType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enemyType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enemyRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rockType)).BeginInit();
            this.SuspendLayout();
            // 
            // cellLabel
            // 
            this.cellLabel.AutoSize = true;
            this.cellLabel.Location = new System.Drawing.Point(12, 12);
            this.cellLabel.Name = "cellLabel";
            this.cellLabel.Size = new System.Drawing.Size(120, 13);
            this.cellLabel.TabIndex = 0;
            this.cellLabel.Text = "Cell: 0, 0";
            // 
            // platformButton
            // 
            this.platformButton.Location = new System.Drawing.Point(12, 40);
            this.platformButton.Name = "platformButton";
            this.platformButton.Size = new System.Drawing.Size(75, 23);
            this.platformButton.TabIndex = 1;
            this.platformButton.Text = "Platform";
            this.platformButton.UseVisualStyleBackColor = true;
            this.platformButton.Click += new System.EventHandler(this.platformButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(93, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "special";
            // 
            // platformSpecial
            // 
            this.platformSpecial.Location = new System.Drawing.Point(140, 41);
            this.platformSpecial.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.platformSpecial.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.platformSpecial.Name = "platformSpecial";
            this.platformSpecial.Size = new System.Drawing.Size(40, 20);
            this.platformSpecial.TabIndex = 3;
            this.platformSpecial.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(186, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "type";
            // 
            // platformType
            // 
            this.platformType.Location = new System.Drawing.Point(220, 41);
            this.platformType.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.platformType.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.platformType.Name = "platformType";
            this.platformType.Size = new System.Drawing.Size(40, 20);
            this.platformType.TabIndex = 5;
            this.platformType.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // enemyButton
            // 
            this.enemyButton.Location = new System.Drawing.Point(12, 70);
            this.enemyButton.Name = "enemyButton";
            this.enemyButton.Size = new System.Drawing.Size(75, 23);
            this.enemyButton.TabIndex = 6;
            this.enemyButton.Text = "Enemy";
            this.enemyButton.UseVisualStyleBackColor = true;
            this.enemyButton.Click += new System.EventHandler(this.enemyButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(93, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "type";
            // 
            // enemyType
            // 
            this.enemyType.Location = new System.Drawing.Point(140, 71);
            this.enemyType.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.enemyType.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.enemyType.Name = "enemyType";
            this.enemyType.Size = new System.Drawing.Size(40, 20);
            this.enemyType.TabIndex = 8;
            this.enemyType.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(186, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "range";
            // 
            // enemyRange
            // 
            this.enemyRange.Location = new System.Drawing.Point(220, 71);
            this.enemyRange.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.enemyRange.Maximum = new decimal(new int[] { 13, 0, 0, 0 });
            this.enemyRange.Name = "enemyRange";
            this.enemyRange.Size = new System.Drawing.Size(40, 20);
            this.enemyRange.TabIndex = 10;
            this.enemyRange.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // enemyReverse
            // 
            this.enemyReverse.AutoSize = true;
            this.enemyReverse.Location = new System.Drawing.Point(93, 98);
            this.enemyReverse.Name = "enemyReverse";
            this.enemyReverse.Size = new System.Drawing.Size(120, 17);
            this.enemyReverse.TabIndex = 11;
            this.enemyReverse.Text = "direction -1";
            // 
            // rockButton
            // 
            this.rockButton.Location = new System.Drawing.Point(12, 124);
            this.rockButton.Name = "rockButton";
            this.rockButton.Size = new System.Drawing.Size(75, 23);
            this.rockButton.TabIndex = 12;
            this.rockButton.Text = "Rock";
            this.rockButton.UseVisualStyleBackColor = true;
            this.rockButton.Click += new System.EventHandler(this.rockButton_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(93, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "type";
            // 
            // rockType
            // 
            this.rockType.Location = new System.Drawing.Point(140, 125);
            this.rockType.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.rockType.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.rockType.Name = "rockType";
            this.rockType.Size = new System.Drawing.Size(40, 20);
            this.rockType.TabIndex = 14;
            this.rockType.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(12, 160);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 15;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(93, 160);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 16;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(174, 160);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 17;
            this.exitButton.Text = "Exit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // requiredButton
            // 
            this.requiredButton.Location = new System.Drawing.Point(12, 190);
            this.requiredButton.Name = "requiredButton";
            this.requiredButton.Size = new System.Drawing.Size(75, 23);
            this.requiredButton.TabIndex = 18;
            this.requiredButton.Text = "Required";
            this.requiredButton.UseVisualStyleBackColor = true;
            this.requiredButton.Click += new System.EventHandler(this.requiredButton_Click);
            // 
            // boardButton
            // 
            this.boardButton.Location = new System.Drawing.Point(12, 226);
            this.boardButton.Name = "boardButton";
            this.boardButton.Size = new System.Drawing.Size(75, 23);
            this.boardButton.TabIndex = 19;
            this.boardButton.Text = "Board";
            this.boardButton.UseVisualStyleBackColor = true;
            this.boardButton.Click += new System.EventHandler(this.boardButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(93, 226);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 20;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // playButton
            // 
            this.playButton.Location = new System.Drawing.Point(174, 226);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(75, 23);
            this.playButton.TabIndex = 21;
            this.playButton.Text = "Play";
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // Editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 262);
            this.Controls.Add(this.cellLabel);
            this.Controls.Add(this.platformButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.platformSpecial);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.platformType);
            this.Controls.Add(this.enemyButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.enemyType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.enemyRange);
            this.Controls.Add(this.enemyReverse);
            this.Controls.Add(this.rockButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rockType);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.requiredButton);
            this.Controls.Add(this.boardButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.playButton);
            this.Location = new System.Drawing.Point(1180, 0);
            this.Name = "Editor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Editor";
            ((System.ComponentModel.ISupportInitialize)(this.platformSpecial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.platformType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enemyType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enemyRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rockType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label cellLabel;
        private System.Windows.Forms.Button platformButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown platformSpecial;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown platformType;
        private System.Windows.Forms.Button enemyButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown enemyType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown enemyRange;
        private System.Windows.Forms.CheckBox enemyReverse;
        private System.Windows.Forms.Button rockButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown rockType;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Button requiredButton;
        private System.Windows.Forms.Button boardButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button playButton;
    }
}
