namespace GameplayPrototype
{
    public partial class edit_board : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.run1 = new System.Windows.Forms.NumericUpDown();
            this.run2 = new System.Windows.Forms.NumericUpDown();
            this.jump = new System.Windows.Forms.NumericUpDown();
            this.turn = new System.Windows.Forms.NumericUpDown();
            this.wait = new System.Windows.Forms.NumericUpDown();
            this.elephant = new System.Windows.Forms.NumericUpDown();
            this.spider = new System.Windows.Forms.NumericUpDown();
            this.bird = new System.Windows.Forms.NumericUpDown();
            this.birdw = new System.Windows.Forms.NumericUpDown();
            this.spiderw = new System.Windows.Forms.NumericUpDown();
            this.elephantw = new System.Windows.Forms.NumericUpDown();
            this.waitw = new System.Windows.Forms.NumericUpDown();
            this.turnw = new System.Windows.Forms.NumericUpDown();
            this.jumpw = new System.Windows.Forms.NumericUpDown();
            this.run2w = new System.Windows.Forms.NumericUpDown();
            this.run1w = new System.Windows.Forms.NumericUpDown();
            this.repeatw = new System.Windows.Forms.NumericUpDown();
            this.repeat = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.run1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.run2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jump)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elephant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bird)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.birdw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spiderw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elephantw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waitw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jumpw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.run2w)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.run1w)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeat)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "run 1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "run 2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "jump";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "turn";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "wait";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 161);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "elephant";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 187);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "spider";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 213);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "bird";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(66, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Require";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(127, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "Weights";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(120, 262);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(68, 23);
            this.button1.TabIndex = 26;
            this.button1.Text = "ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // run1
            // 
            this.run1.Location = new System.Drawing.Point(69, 29);
            this.run1.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.run1.Name = "run1";
            this.run1.Size = new System.Drawing.Size(39, 20);
            this.run1.TabIndex = 27;
            // 
            // run2
            // 
            this.run2.Location = new System.Drawing.Point(69, 55);
            this.run2.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.run2.Name = "run2";
            this.run2.Size = new System.Drawing.Size(39, 20);
            this.run2.TabIndex = 28;
            // 
            // jump
            // 
            this.jump.Location = new System.Drawing.Point(69, 80);
            this.jump.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.jump.Name = "jump";
            this.jump.Size = new System.Drawing.Size(39, 20);
            this.jump.TabIndex = 29;
            // 
            // turn
            // 
            this.turn.Location = new System.Drawing.Point(69, 105);
            this.turn.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.turn.Name = "turn";
            this.turn.Size = new System.Drawing.Size(39, 20);
            this.turn.TabIndex = 30;
            // 
            // wait
            // 
            this.wait.Location = new System.Drawing.Point(69, 131);
            this.wait.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.wait.Name = "wait";
            this.wait.Size = new System.Drawing.Size(39, 20);
            this.wait.TabIndex = 31;
            // 
            // elephant
            // 
            this.elephant.Location = new System.Drawing.Point(69, 157);
            this.elephant.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.elephant.Name = "elephant";
            this.elephant.Size = new System.Drawing.Size(39, 20);
            this.elephant.TabIndex = 32;
            // 
            // spider
            // 
            this.spider.Location = new System.Drawing.Point(69, 185);
            this.spider.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.spider.Name = "spider";
            this.spider.Size = new System.Drawing.Size(39, 20);
            this.spider.TabIndex = 33;
            // 
            // bird
            // 
            this.bird.Location = new System.Drawing.Point(69, 211);
            this.bird.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.bird.Name = "bird";
            this.bird.Size = new System.Drawing.Size(39, 20);
            this.bird.TabIndex = 34;
            // 
            // birdw
            // 
            this.birdw.Location = new System.Drawing.Point(130, 211);
            this.birdw.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.birdw.Name = "birdw";
            this.birdw.Size = new System.Drawing.Size(39, 20);
            this.birdw.TabIndex = 42;
            // 
            // spiderw
            // 
            this.spiderw.Location = new System.Drawing.Point(130, 185);
            this.spiderw.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.spiderw.Name = "spiderw";
            this.spiderw.Size = new System.Drawing.Size(39, 20);
            this.spiderw.TabIndex = 41;
            // 
            // elephantw
            // 
            this.elephantw.Location = new System.Drawing.Point(130, 157);
            this.elephantw.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.elephantw.Name = "elephantw";
            this.elephantw.Size = new System.Drawing.Size(39, 20);
            this.elephantw.TabIndex = 40;
            // 
            // waitw
            // 
            this.waitw.Location = new System.Drawing.Point(130, 131);
            this.waitw.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.waitw.Name = "waitw";
            this.waitw.Size = new System.Drawing.Size(39, 20);
            this.waitw.TabIndex = 39;
            // 
            // turnw
            // 
            this.turnw.Location = new System.Drawing.Point(130, 105);
            this.turnw.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.turnw.Name = "turnw";
            this.turnw.Size = new System.Drawing.Size(39, 20);
            this.turnw.TabIndex = 38;
            // 
            // jumpw
            // 
            this.jumpw.Location = new System.Drawing.Point(130, 80);
            this.jumpw.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.jumpw.Name = "jumpw";
            this.jumpw.Size = new System.Drawing.Size(39, 20);
            this.jumpw.TabIndex = 37;
            // 
            // run2w
            // 
            this.run2w.Location = new System.Drawing.Point(130, 55);
            this.run2w.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.run2w.Name = "run2w";
            this.run2w.Size = new System.Drawing.Size(39, 20);
            this.run2w.TabIndex = 36;
            // 
            // run1w
            // 
            this.run1w.Location = new System.Drawing.Point(130, 29);
            this.run1w.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.run1w.Name = "run1w";
            this.run1w.Size = new System.Drawing.Size(39, 20);
            this.run1w.TabIndex = 35;
            // 
            // repeatw
            // 
            this.repeatw.Location = new System.Drawing.Point(130, 236);
            this.repeatw.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.repeatw.Name = "repeatw";
            this.repeatw.Size = new System.Drawing.Size(39, 20);
            this.repeatw.TabIndex = 45;
            // 
            // repeat
            // 
            this.repeat.Location = new System.Drawing.Point(69, 236);
            this.repeat.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.repeat.Name = "repeat";
            this.repeat.Size = new System.Drawing.Size(39, 20);
            this.repeat.TabIndex = 44;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 243);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 13);
            this.label11.TabIndex = 43;
            this.label11.Text = "repeat";
            // 
            // edit_board
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(208, 297);
            this.Controls.Add(this.repeatw);
            this.Controls.Add(this.repeat);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.birdw);
            this.Controls.Add(this.spiderw);
            this.Controls.Add(this.elephantw);
            this.Controls.Add(this.waitw);
            this.Controls.Add(this.turnw);
            this.Controls.Add(this.jumpw);
            this.Controls.Add(this.run2w);
            this.Controls.Add(this.run1w);
            this.Controls.Add(this.bird);
            this.Controls.Add(this.spider);
            this.Controls.Add(this.elephant);
            this.Controls.Add(this.wait);
            this.Controls.Add(this.turn);
            this.Controls.Add(this.jump);
            this.Controls.Add(this.run2);
            this.Controls.Add(this.run1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "edit_board";
            this.Text = "edit_board";
            ((System.ComponentModel.ISupportInitialize)(this.run1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.run2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jump)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elephant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bird)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.birdw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spiderw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elephantw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waitw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jumpw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.run2w)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.run1w)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown run1;
        private System.Windows.Forms.NumericUpDown run2;
        private System.Windows.Forms.NumericUpDown jump;
        private System.Windows.Forms.NumericUpDown turn;
        private System.Windows.Forms.NumericUpDown wait;
        private System.Windows.Forms.NumericUpDown elephant;
        private System.Windows.Forms.NumericUpDown spider;
        private System.Windows.Forms.NumericUpDown bird;
        private System.Windows.Forms.NumericUpDown birdw;
        private System.Windows.Forms.NumericUpDown spiderw;
        private System.Windows.Forms.NumericUpDown elephantw;
        private System.Windows.Forms.NumericUpDown waitw;
        private System.Windows.Forms.NumericUpDown turnw;
        private System.Windows.Forms.NumericUpDown jumpw;
        private System.Windows.Forms.NumericUpDown run2w;
        private System.Windows.Forms.NumericUpDown run1w;
        private System.Windows.Forms.NumericUpDown repeatw;
        private System.Windows.Forms.NumericUpDown repeat;
        private System.Windows.Forms.Label label11;
    }
}
