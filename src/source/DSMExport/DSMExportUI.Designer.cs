using System;
using System.Windows.Forms;

namespace DSMExport
{
    partial class DSMExportUI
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
            this.closeButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.aboutButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.fileNameTB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toleranceTB = new System.Windows.Forms.TextBox();
            this.fitCB = new System.Windows.Forms.CheckBox();
            this.splineRB = new System.Windows.Forms.RadioButton();
            this.lineRB = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.threeDRB = new System.Windows.Forms.RadioButton();
            this.twoDRB = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(208, 297);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Tag = "t";
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(42, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 31);
            this.label1.TabIndex = 4;
            this.label1.Text = "DSM Export";
            // 
            // aboutButton
            // 
            this.aboutButton.Location = new System.Drawing.Point(40, 296);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(78, 24);
            this.aboutButton.TabIndex = 5;
            this.aboutButton.Tag = "t";
            this.aboutButton.Text = "About";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.BackColor = System.Drawing.Color.Lime;
            this.saveButton.Location = new System.Drawing.Point(418, 293);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(101, 31);
            this.saveButton.TabIndex = 6;
            this.saveButton.Tag = "t";
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // fileNameTB
            // 
            this.fileNameTB.Location = new System.Drawing.Point(101, 76);
            this.fileNameTB.Name = "fileNameTB";
            this.fileNameTB.Size = new System.Drawing.Size(342, 20);
            this.fileNameTB.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 8;
            this.label2.Tag = "t";
            this.label2.Text = "File:";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(456, 75);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(69, 30);
            this.browseButton.TabIndex = 9;
            this.browseButton.Tag = "t";
            this.browseButton.Text = "Browse...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.toleranceTB);
            this.groupBox1.Controls.Add(this.fitCB);
            this.groupBox1.Controls.Add(this.splineRB);
            this.groupBox1.Controls.Add(this.lineRB);
            this.groupBox1.Location = new System.Drawing.Point(40, 178);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(479, 73);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "t";
            this.groupBox1.Text = "Select Output Type";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(317, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Tag = "t";
            this.label3.Text = "Tolerance";
            // 
            // toleranceTB
            // 
            this.toleranceTB.Location = new System.Drawing.Point(378, 20);
            this.toleranceTB.Name = "toleranceTB";
            this.toleranceTB.Size = new System.Drawing.Size(76, 20);
            this.toleranceTB.TabIndex = 3;
            // 
            // fitCB
            // 
            this.fitCB.AutoSize = true;
            this.fitCB.Location = new System.Drawing.Point(189, 44);
            this.fitCB.Name = "fitCB";
            this.fitCB.Size = new System.Drawing.Size(81, 17);
            this.fitCB.TabIndex = 2;
            this.fitCB.Tag = "t";
            this.fitCB.Text = "Fit to Points";
            this.fitCB.UseVisualStyleBackColor = true;
            // 
            // splineRB
            // 
            this.splineRB.AutoSize = true;
            this.splineRB.Location = new System.Drawing.Point(189, 21);
            this.splineRB.Name = "splineRB";
            this.splineRB.Size = new System.Drawing.Size(54, 17);
            this.splineRB.TabIndex = 1;
            this.splineRB.TabStop = true;
            this.splineRB.Tag = "t";
            this.splineRB.Text = "Spline";
            this.splineRB.UseVisualStyleBackColor = true;
            // 
            // lineRB
            // 
            this.lineRB.AutoSize = true;
            this.lineRB.Location = new System.Drawing.Point(28, 23);
            this.lineRB.Name = "lineRB";
            this.lineRB.Size = new System.Drawing.Size(84, 17);
            this.lineRB.TabIndex = 0;
            this.lineRB.TabStop = true;
            this.lineRB.Tag = "t";
            this.lineRB.Text = "Straight Line";
            this.lineRB.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.threeDRB);
            this.groupBox2.Controls.Add(this.twoDRB);
            this.groupBox2.Location = new System.Drawing.Point(40, 111);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 46);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "t";
            this.groupBox2.Text = "Select 2D or 3D";
            // 
            // threeDRB
            // 
            this.threeDRB.AutoSize = true;
            this.threeDRB.Location = new System.Drawing.Point(211, 20);
            this.threeDRB.Name = "threeDRB";
            this.threeDRB.Size = new System.Drawing.Size(39, 17);
            this.threeDRB.TabIndex = 1;
            this.threeDRB.TabStop = true;
            this.threeDRB.Text = "3D";
            this.threeDRB.UseVisualStyleBackColor = true;
            // 
            // twoDRB
            // 
            this.twoDRB.AutoSize = true;
            this.twoDRB.Location = new System.Drawing.Point(28, 20);
            this.twoDRB.Name = "twoDRB";
            this.twoDRB.Size = new System.Drawing.Size(39, 17);
            this.twoDRB.TabIndex = 0;
            this.twoDRB.TabStop = true;
            this.twoDRB.Text = "2D";
            this.twoDRB.UseVisualStyleBackColor = true;
            // 
            // DSMExportUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 342);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.fileNameTB);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.aboutButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.closeButton);
            this.Name = "DSMExportUI";
            this.Text = "DSM Export UI";
            this.Load += new System.EventHandler(this.DSMExportUI_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.TextBox fileNameTB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox toleranceTB;
        private System.Windows.Forms.CheckBox fitCB;
        private System.Windows.Forms.RadioButton splineRB;
        private System.Windows.Forms.RadioButton lineRB;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton threeDRB;
        private System.Windows.Forms.RadioButton twoDRB;
    }
}
