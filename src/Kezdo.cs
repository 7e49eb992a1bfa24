/*
 * Shows the start menu of the sorting demonstrations. Each button opens its own demonstration or
 * statistics form, passing this form to its constructor, unless the matching Demonstrating or
 * Charts flag is set. The menu's look is drawn once into a bitmap in the constructor, in a fixed
 * order: a light gray background, lighter panels behind the two button groups, then frame and
 * divider lines. Kezdo_Paint only copies that bitmap to the screen. Every coordinate comes from
 * the designer positions of the labels and buttons, and the last drawing step fixes the form's
 * size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rendezesek
{
    public partial class Kezdo : Form
    {
        #region Fields

        /// <summary>
        /// Blocks the demonstration buttons while true; it starts false and is otherwise changed
        /// through Demonstrating.
        /// </summary>
        private bool isDemonstrating;
        /// <summary>
        /// Blocks the statistics button while true; it stays false until Charts sets it.
        /// </summary>
        private bool isCharts;
        /// <summary>
        /// Menu background, built once in the constructor and copied on every paint.
        /// </summary>
        Bitmap bitmap;
        public Color resultColor, selectedColor1, selectedColor2,originalColor;

        #endregion

        #region Constructors

        public Kezdo()
        {
            isDemonstrating = false;
            InitializeComponent(); this.Paint += new PaintEventHandler(Kezdo_Paint);
            resultColor = Color.FromArgb(100, 150, 200); selectedColor1 = Color.LightBlue;
            selectedColor2 = Color.FromArgb(150, 180, 230);
            originalColor = Color.Beige;

            // The three drawing steps must run in this order because each paints over the one
            // before it; lines drawn before the panels would be partly covered by their fill.
            InitializeBitmap(ref bitmap, this);
            PaintRectangles();
            DrawMenuLines();
        }

        private void Kezdo_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
        }

        #endregion

        #region Properties

        public bool Demonstrating
        {
            get { return isDemonstrating; }
            set { isDemonstrating = value; }
        }

        public bool Charts
        {
            get { return isCharts; }
            set { isCharts = value; }
        }

        #endregion
        
        #region Event methods

        private void Kezdo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing goes ahead only on Yes; No cancels it.
            DialogResult dr = MessageBox.Show("Biztosan ki akar lépni?", "Bezárás", MessageBoxButtons.YesNo);
            if (dr == DialogResult.No) e.Cancel = true;
            else e.Cancel = false;
        }

        private void charts_button_Click(object sender, EventArgs e)
        {
            if (!isCharts)
            {
                Statisztika stat = new Statisztika(this);stat.Show();
            }
        }

        private void buborek_button_Click(object sender, EventArgs e)
        {
            // Every demonstration button follows this pattern: it does nothing while Demonstrating
            // is true, and otherwise creates a new form with this form and shows it modelessly.
            if (!isDemonstrating)
            {
                Buborek buborek = new Buborek(this);buborek.Show();
            }
        }

        private void verseny_button_Click(object sender, EventArgs e)
        {
            if (!isDemonstrating)
            {
                Verseny verseny = new Verseny(this);verseny.Show();
            }
        }

        private void beszuro_button_Click(object sender, EventArgs e)
        {
            if (!isDemonstrating)
            {
                Beszuro beszuro = new Beszuro(this);beszuro.Show();
            }
        }

        private void kupac_button_Click(object sender, EventArgs e)
        {
            if (!isDemonstrating)
            {
                Kupac kupac = new Kupac(this);kupac.Show();
            }
        }

        private void edeny_button_Click(object sender, EventArgs e)
        {
            if (!isDemonstrating)
            {
                Edeny edeny = new Edeny(this);edeny.Show();
            }
        }

        private void RADIX_button_Click(object sender, EventArgs e)
        {
            if (!isDemonstrating)
            {
                Radix RADIX = new Radix(this);RADIX.Show();
            }
        }

        private void gyors_button_Click(object sender, EventArgs e)
        {
            if (!isDemonstrating)
            {
                GyorsRend gyors = new GyorsRend(this);gyors.Show();
            }
        }

        #endregion

        #region Derived methods

        /// <summary>
        /// Fills a bitmap the size of the form's client area by drawing one light gray vertical
        /// line per pixel column. The ref parameter replaces the caller's variable, and the form
        /// parameter lets it size a bitmap for any form.
        /// </summary>
        public void InitializeBitmap(ref Bitmap bitmap, Form form)
        {
            bitmap = new Bitmap(form.ClientRectangle.Width, form.ClientRectangle.Height,
                System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(bitmap);Pen myPen = new Pen(Color.LightGray);

            for (int i = 0; i < bitmap.Width; i++)
            {
                // Each line runs to the full window height, which is taller than the client area,
                // so the bitmap is covered down to its bottom edge.
                g.DrawLine(myPen, i, 0, i, form.Height);
            }
            g.Dispose();myPen.Dispose();
        }
        /// <summary>
        /// Fills four panels in colour 240,240,240, all starting 5 pixels left of
        /// comparingSorts_label. For each group there is a body below its label and a tab around
        /// the label. With the designer values, the comparison body spans x 21 to 401 and y 59 to
        /// 279, and its tab spans y 27 to 59 and x 21 to 222.
        /// </summary>
        private void PaintRectangles()
        {
            Graphics g = Graphics.FromImage(bitmap);

            SolidBrush sbr = new SolidBrush(Color.FromArgb(240, 240, 240));

            int margin = 5;

            int x, y, x2, y2;
            
            x = comparingSorts_label.Location.X - margin;
            y = comparingSorts_label.Location.Y + comparingSorts_label.Size.Height + margin;
            x2 = logNSorts_label.Location.X + logNSorts_label.Size.Width + margin * 2;
            y2 = charts_button.Location.Y + charts_button.Size.Height + margin * 2;

            g.FillRectangle(sbr,x,y,x2-x,y2-y);

            // x keeps its value from the first panel, so both groups share the same left edge.
            y = bucketSorts_label.Location.Y + bucketSorts_label.Size.Height + margin;
            x2 = radixSort_button.Location.X + radixSort_button.Size.Width + margin * 2;
            y2 = radixSort_button.Location.Y + radixSort_button.Size.Height + margin * 2;

            g.FillRectangle(sbr, x, y, x2 - x, y2 - y);

            // Each tab reaches from 5 pixels above its label down to the body's top, so tab and
            // body join without a gap.
            y = comparingSorts_label.Location.Y - margin;
            x2 = comparingSorts_label.Location.X + comparingSorts_label.Size.Width + margin;
            y2 = comparingSorts_label.Location.Y + comparingSorts_label.Size.Height + margin;

            g.FillRectangle(sbr, x, y, x2 - x, y2 - y);

            y = bucketSorts_label.Location.Y - margin;
            x2 = bucketSorts_label.Location.X + bucketSorts_label.Size.Width + margin;
            y2 = bucketSorts_label.Location.Y + bucketSorts_label.Size.Height + margin;

            g.FillRectangle(sbr, x, y, x2 - x, y2 - y);
            sbr.Dispose(); g.Dispose();
        }

        /// <summary>
        /// Outlines each panel from PaintRectangles as one closed tab-and-body shape, each segment
        /// starting where the previous one ended. It then adds dividers between the button columns,
        /// above charts_button and between the about labels, and finally fixes the form size.
        /// </summary>
        private void DrawMenuLines()
        {
            Graphics g = Graphics.FromImage(bitmap);

            Pen my_pen = new Pen(Color.FromArgb(140, 130, 150));

            int margin = 5;
            int xleft = comparingSorts_label.Location.X - margin;
            int yupper = comparingSorts_label.Location.Y - margin;

            int x1, y1, x2, y2;
            int xright;

            x1 = xleft;
            y1 = yupper;
            x2 = x1+comparingSorts_label.Size.Width + margin * 2;
            y2 = y1;

            g.DrawLine(my_pen, x1, y1, x2, y2);

            x1 = x2;y2 = comparingSorts_label.Location.Y + comparingSorts_label.Size.Height + margin;

            g.DrawLine(my_pen, x1, y1, x2, y2);

            x2 = logNSorts_label.Location.X + logNSorts_label.Size.Width + margin * 2;
            // Adds the left margin to the right frame edge so the spacing is symmetric: 401 + 21 =
            // 422 with the designer values.
            xright = x2 + xleft;
            y1 = y2;
            g.DrawLine(my_pen, x1, y1, x2, y2);

            x1 = x2;
            y2 = charts_button.Location.Y + charts_button.Size.Height + margin * 2;
            g.DrawLine(my_pen, x1, y1, x2, y2);

            x2 = xleft;y1 = y2;g.DrawLine(my_pen, x1, y1, x2, y2);
            x1 = x2;y2 = yupper;g.DrawLine(my_pen, x1, y1, x2, y2);

            yupper = bucketSorts_label.Location.Y - margin;
            x2 = bucketSorts_label.Location.X + bucketSorts_label.Size.Width + margin;
            y1 = y2 = yupper;
            g.DrawLine(my_pen, x1, y1, x2, y2);

            x1 = x2;
            y2 = bucketSorts_label.Location.Y + bucketSorts_label.Size.Height + margin;

            g.DrawLine(my_pen, x1, y1, x2, y2); x2 = radixSort_button.Location.X + radixSort_button.Size.Width + margin * 2;
            y1 = y2;
            g.DrawLine(my_pen, x1, y1, x2, y2);

            x1 = x2;
            y2 = radixSort_button.Location.Y + radixSort_button.Size.Height + margin * 2;

            g.DrawLine(my_pen, x1, y1, x2, y2); x2 = xleft;y1 = y2;g.DrawLine(my_pen, x1, y1, x2, y2);
            x1 = x2;y2 = yupper;g.DrawLine(my_pen, x1, y1, x2, y2);

            int quickSortstart = quickSort_button.Location.X, insertionSortend = insertionSort_button.Location.X + insertionSort_button.Size.Width;

            // Vertical divider halfway between the insertion sort button's right edge and the
            // quick sort button's left edge: 181 + (266 - 181) / 2 = 223.
            x1 = insertionSortend + (quickSortstart - (insertionSortend)) / 2;
            y1 = nSquareSorts_label.Location.Y + nSquareSorts_label.Size.Height + margin;
            x2 = x1;
            y2 = quickSort_button.Location.Y - margin;
            g.DrawLine(my_pen, x1, y1, x2, y2);

            // The same x separates the bucket and radix buttons, over the height of
            // bucketSort_button.
            x1 = x2; y1 = bucketSort_button.Location.Y;
            y2 = bucketSort_button.Location.Y + bucketSort_button.Size.Height;

            g.DrawLine(my_pen, x1, y1, x2, y2);

            // A 240-pixel line centred on charts_button, drawn halfway between quickSort_button's
            // bottom and charts_button's top: 246 - (246 - 219) / 2 = 233.
            x1 = charts_button.Location.X + charts_button.Size.Width / 2 - 120;
            x2 = charts_button.Location.X + charts_button.Size.Width / 2 + 120;
            y1 = y2 = charts_button.Location.Y - (charts_button.Location.Y - (quickSort_button.Location.Y + quickSort_button.Size.Height)) / 2;

            g.DrawLine(my_pen, x1, y1, x2, y2);

            int about_label1end = about_label1.Location.X + about_label1.Size.Width;

            // Each separator sits midway in the gap between two about labels: 123 + (141 - 123) /
            // 2 = 132 here, and 239 for the next gap.
            x1 = about_label1end + (about_label2.Location.X - (about_label1.Location.X + about_label1.Size.Width)) / 2;
            y1 = about_label1.Location.Y;
            y2 = about_label1.Location.Y + about_label1.Size.Height;
            x2 = x1;
            g.DrawLine(my_pen, x1, y1, x2, y2);

            int about_label2end = about_label2.Location.X + about_label2.Size.Width;
            x1 = x2;

            x2 = x1 = about_label2end + (about_label3.Location.X - (about_label2.Location.X + about_label2.Size.Width)) / 2;

            g.DrawLine(my_pen, x1, y1, x2, y2);

            my_pen.Dispose();
            g.Dispose();

            // Setting minimum, maximum and current size to one value stops resizing, fixing the
            // window at width 422 + 15 = 437 and its current height.
            this.MinimumSize = this.MaximumSize = this.Size = new Size(xright + 15, this.Size.Height);
        }
        #endregion
    }
}
