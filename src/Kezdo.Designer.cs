namespace Rendezesek
{
    partial class Kezdo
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
            this.charts_button = new System.Windows.Forms.Button();
            this.bubbleSort_button = new System.Windows.Forms.Button();
            this.insertionSort_button = new System.Windows.Forms.Button();
            this.tournamentSort_button = new System.Windows.Forms.Button();
            this.heapSort_button = new System.Windows.Forms.Button();
            this.bucketSort_button = new System.Windows.Forms.Button();
            this.radixSort_button = new System.Windows.Forms.Button();
            this.quickSort_button = new System.Windows.Forms.Button();
            this.comparingSorts_label = new System.Windows.Forms.Label();
            this.nSquareSorts_label = new System.Windows.Forms.Label();
            this.bucketSorts_label = new System.Windows.Forms.Label();
            this.logNSorts_label = new System.Windows.Forms.Label();
            this.about_label1 = new System.Windows.Forms.Label();
            this.about_label2 = new System.Windows.Forms.Label();
            this.about_label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // charts_button
            // 
            this.charts_button.BackColor = System.Drawing.SystemColors.Control;
            this.charts_button.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.charts_button.Location = new System.Drawing.Point(165, 246);
            this.charts_button.Name = "charts_button";
            this.charts_button.Size = new System.Drawing.Size(112, 23);
            this.charts_button.TabIndex = 1;
            this.charts_button.Text = "Statisztikák";
            this.charts_button.UseVisualStyleBackColor = false;
            this.charts_button.Click += new System.EventHandler(this.charts_button_Click);
            // 
            // bubbleSort_button
            // 
            this.bubbleSort_button.Location = new System.Drawing.Point(69, 126);
            this.bubbleSort_button.Name = "bubbleSort_button";
            this.bubbleSort_button.Size = new System.Drawing.Size(112, 23);
            this.bubbleSort_button.TabIndex = 2;
            this.bubbleSort_button.Text = "Buborékrendezés";
            this.bubbleSort_button.UseVisualStyleBackColor = true;
            this.bubbleSort_button.Click += new System.EventHandler(this.buborek_button_Click);
            // 
            // insertionSort_button
            // 
            this.insertionSort_button.Location = new System.Drawing.Point(69, 160);
            this.insertionSort_button.Name = "insertionSort_button";
            this.insertionSort_button.Size = new System.Drawing.Size(112, 23);
            this.insertionSort_button.TabIndex = 3;
            this.insertionSort_button.Text = "Beszúró rendezés";
            this.insertionSort_button.UseVisualStyleBackColor = true;
            this.insertionSort_button.Click += new System.EventHandler(this.beszuro_button_Click);
            // 
            // tournamentSort_button
            // 
            this.tournamentSort_button.Location = new System.Drawing.Point(266, 126);
            this.tournamentSort_button.Name = "tournamentSort_button";
            this.tournamentSort_button.Size = new System.Drawing.Size(112, 23);
            this.tournamentSort_button.TabIndex = 4;
            this.tournamentSort_button.Text = "Versenyrendezés";
            this.tournamentSort_button.UseVisualStyleBackColor = true;
            this.tournamentSort_button.Click += new System.EventHandler(this.verseny_button_Click);
            // 
            // heapSort_button
            // 
            this.heapSort_button.Location = new System.Drawing.Point(266, 161);
            this.heapSort_button.Name = "heapSort_button";
            this.heapSort_button.Size = new System.Drawing.Size(112, 23);
            this.heapSort_button.TabIndex = 5;
            this.heapSort_button.Text = "Kupacrendezés";
            this.heapSort_button.UseVisualStyleBackColor = true;
            this.heapSort_button.Click += new System.EventHandler(this.kupac_button_Click);
            // 
            // bucketSort_button
            // 
            this.bucketSort_button.Location = new System.Drawing.Point(67, 342);
            this.bucketSort_button.Name = "bucketSort_button";
            this.bucketSort_button.Size = new System.Drawing.Size(111, 23);
            this.bucketSort_button.TabIndex = 6;
            this.bucketSort_button.Text = "Edényrendezések";
            this.bucketSort_button.UseVisualStyleBackColor = true;
            this.bucketSort_button.Click += new System.EventHandler(this.edeny_button_Click);
            // 
            // radixSort_button
            // 
            this.radixSort_button.Location = new System.Drawing.Point(266, 342);
            this.radixSort_button.Name = "radixSort_button";
            this.radixSort_button.Size = new System.Drawing.Size(112, 23);
            this.radixSort_button.TabIndex = 7;
            this.radixSort_button.Text = "Radix rendezések";
            this.radixSort_button.UseVisualStyleBackColor = true;
            this.radixSort_button.Click += new System.EventHandler(this.RADIX_button_Click);
            // 
            // quickSort_button
            // 
            this.quickSort_button.Location = new System.Drawing.Point(266, 196);
            this.quickSort_button.Name = "quickSort_button";
            this.quickSort_button.Size = new System.Drawing.Size(112, 23);
            this.quickSort_button.TabIndex = 8;
            this.quickSort_button.Text = "Gyorsrendezés";
            this.quickSort_button.UseVisualStyleBackColor = true;
            this.quickSort_button.Click += new System.EventHandler(this.gyors_button_Click);
            // 
            // comparingSorts_label
            // 
            this.comparingSorts_label.BackColor = System.Drawing.Color.Transparent;
            this.comparingSorts_label.Font = new System.Drawing.Font("Microsoft Uighur", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comparingSorts_label.Location = new System.Drawing.Point(26, 32);
            this.comparingSorts_label.Name = "comparingSorts_label";
            this.comparingSorts_label.Size = new System.Drawing.Size(191, 22);
            this.comparingSorts_label.TabIndex = 9;
            this.comparingSorts_label.Text = "Összehasonlító rendezések";
            this.comparingSorts_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nSquareSorts_label
            // 
            this.nSquareSorts_label.BackColor = System.Drawing.Color.Transparent;
            this.nSquareSorts_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nSquareSorts_label.Location = new System.Drawing.Point(66, 77);
            this.nSquareSorts_label.Name = "nSquareSorts_label";
            this.nSquareSorts_label.Size = new System.Drawing.Size(119, 23);
            this.nSquareSorts_label.TabIndex = 10;
            this.nSquareSorts_label.Text = "n^2-es rendezések";
            this.nSquareSorts_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bucketSorts_label
            // 
            this.bucketSorts_label.BackColor = System.Drawing.Color.Transparent;
            this.bucketSorts_label.Font = new System.Drawing.Font("Microsoft Uighur", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bucketSorts_label.Location = new System.Drawing.Point(38, 302);
            this.bucketSorts_label.Name = "bucketSorts_label";
            this.bucketSorts_label.Size = new System.Drawing.Size(156, 22);
            this.bucketSorts_label.TabIndex = 11;
            this.bucketSorts_label.Text = "Edényrendezések";
            this.bucketSorts_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // logNSorts_label
            // 
            this.logNSorts_label.BackColor = System.Drawing.Color.Transparent;
            this.logNSorts_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.logNSorts_label.Location = new System.Drawing.Point(259, 77);
            this.logNSorts_label.Name = "logNSorts_label";
            this.logNSorts_label.Size = new System.Drawing.Size(132, 23);
            this.logNSorts_label.TabIndex = 12;
            this.logNSorts_label.Text = "n*log n-es rendezések";
            this.logNSorts_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // about_label1
            // 
            this.about_label1.BackColor = System.Drawing.Color.Transparent;
            this.about_label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.about_label1.Location = new System.Drawing.Point(6, 397);
            this.about_label1.Name = "about_label1";
            this.about_label1.Size = new System.Drawing.Size(117, 21);
            this.about_label1.TabIndex = 13;
            this.about_label1.Text = "Minta Péter";
            this.about_label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // about_label2
            // 
            this.about_label2.BackColor = System.Drawing.Color.Transparent;
            this.about_label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.about_label2.Location = new System.Drawing.Point(141, 397);
            this.about_label2.Name = "about_label2";
            this.about_label2.Size = new System.Drawing.Size(86, 21);
            this.about_label2.TabIndex = 14;
            this.about_label2.Text = "MIPE01.EGYT";
            this.about_label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // about_label3
            // 
            this.about_label3.BackColor = System.Drawing.Color.Transparent;
            this.about_label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.about_label3.Location = new System.Drawing.Point(251, 397);
            this.about_label3.Name = "about_label3";
            this.about_label3.Size = new System.Drawing.Size(174, 21);
            this.about_label3.TabIndex = 15;
            this.about_label3.Text = "Minta Egyetem Informatikai Kar - 2010";
            this.about_label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Kezdo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 424);
            this.Controls.Add(this.about_label3);
            this.Controls.Add(this.about_label2);
            this.Controls.Add(this.about_label1);
            this.Controls.Add(this.logNSorts_label);
            this.Controls.Add(this.bucketSorts_label);
            this.Controls.Add(this.nSquareSorts_label);
            this.Controls.Add(this.comparingSorts_label);
            this.Controls.Add(this.quickSort_button);
            this.Controls.Add(this.radixSort_button);
            this.Controls.Add(this.bucketSort_button);
            this.Controls.Add(this.heapSort_button);
            this.Controls.Add(this.tournamentSort_button);
            this.Controls.Add(this.insertionSort_button);
            this.Controls.Add(this.bubbleSort_button);
            this.Controls.Add(this.charts_button);
            this.Name = "Kezdo";
            this.Text = "Rendezések";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Kezdo_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button charts_button;
        private System.Windows.Forms.Button bubbleSort_button;
        private System.Windows.Forms.Button insertionSort_button;
        private System.Windows.Forms.Button tournamentSort_button;
        private System.Windows.Forms.Button heapSort_button;
        private System.Windows.Forms.Button bucketSort_button;
        private System.Windows.Forms.Button radixSort_button;
        private System.Windows.Forms.Button quickSort_button;
        private System.Windows.Forms.Label comparingSorts_label;
        private System.Windows.Forms.Label nSquareSorts_label;
        private System.Windows.Forms.Label bucketSorts_label;
        private System.Windows.Forms.Label logNSorts_label;
        private System.Windows.Forms.Label about_label1;
        private System.Windows.Forms.Label about_label2;
        private System.Windows.Forms.Label about_label3;
    }
}
