namespace Rendezesek
{
    partial class Kupac
    {
        private System.Windows.Forms.Button NextStep_button;
        private System.Windows.Forms.Button RandomInput_button;
        private System.Windows.Forms.Button UserInput_button;
        private System.Windows.Forms.Button timedStart_button;
        private System.Windows.Forms.Button UserControlStop_button;
        private System.Windows.Forms.Button TimerControlStop_button;
        private System.Windows.Forms.Button growInput_button;
        private System.Windows.Forms.Button degradeInput_button;
        private System.Windows.Forms.Label Result_helper;
        private System.Windows.Forms.Label inputSize_help;
        private System.Windows.Forms.Label UserControl_help;
        private System.Windows.Forms.Label TimerControl_help;
        private System.Windows.Forms.Label TimerTick_help;
        private System.Windows.Forms.Label TimerTick_value_help;
        private System.Windows.Forms.Label parent_help;
        private System.Windows.Forms.Label parent_label;
        private System.Windows.Forms.Label leftChild_help;
        private System.Windows.Forms.Label leftChild_label;
        private System.Windows.Forms.Label rightChild_help;
        private System.Windows.Forms.Label rightChild_label;
        private System.Windows.Forms.NumericUpDown inputSize;
        private System.Windows.Forms.TrackBar timerValue;
        private System.Windows.Forms.Timer timer;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 430);
            this.Name = "Kupac";
            this.Text = "Kupacrendezés";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Kupac_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Kupac_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
