/*
 * Runs a user-chosen subset of five sorting algorithms on one input in a BackgroundWorker, then
 * shows each one's comparison and swap counts in a table and as a bar chart with scaled n*log n
 * and n^2 reference lines. The input is either random or read from a file with one integer per
 * line. START calls Restart to clear the last run. sortWorker_DoWork then runs the ticked sorts in
 * a fixed order while sorts_NotifyEvent writes counts into the row that currentSortIndex points
 * at, and sortWorker_RunWorkerCompleted draws the chart by reading those rows back from the table
 * labels. Menu lines, axes, bars and dashed lines are all drawn into bitmap, which
 * Statisztika_Paint copies to the screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Rendezesek {
    /// <summary>
    /// A statisztikát számoló és mutató form osztálya.
    /// </summary>
    public partial class Statisztika : Form {
        /// <summary>
        /// The opening window. This form sets its Charts flag to true on construction and back to
        /// false in Grafikonok_FormClosed, and asks it to set up bitmap.
        /// </summary>
        private Kezdo parent;
        //A választható rendezési algoritmusokat és leírásukat tartalmazó form menü controljai.
        private List<CheckBox> Algorithms;

        /// <summary>
        /// Back buffer for everything drawn on the form. Statisztika_Paint copies it to the screen,
        /// so a change drawn into it shows only after a Refresh.
        /// </summary>
        private Bitmap bitmap;
        private Color menuLinesColor;
        /// <summary>
        /// Size of the next random input, limited to 100 to 9999 below. It is read only when
        /// randomInput_button is clicked.
        /// </summary>
        private NumericUpDown numberOfElements;
        private Button randomInput_button;
        private Button start_button;
        private Button fileIn_button;
        private Label algorithms_help;
        private Label randomInput_help;
        private Label randomInput_size_help;
        /// <summary>
        /// Hidden until a random input is generated, and hidden again when a run starts.
        /// </summary>
        private Label randomInputGenerated_help;
        private Label statistics_help;
        private Label log2n_help;
        private Label nsquare_help;
        private Label fileIn_help;
        /// <summary>
        /// Shows either the file error or the success text; its colour is switched between red and
        /// blue to match.
        /// </summary>
        private Label fileOpened_help;
        /// <summary>
        /// Picks the statistic the bar chart shows: item 0 maps to table column 1 (comparisons) and
        /// item 1 to column 2 (swaps). It stays hidden until a run has finished.
        /// </summary>
        private ComboBox stats_choose;

        //A statisztika labeleket eltároló halmaz.
        private List<List<Label>> statistics_labels;
        //A megjelenített koordinátarendszerhez tartozó labelek.
        private List<Label> coordSystem_labels;

        /// <summary>
        /// Holds the input in Elements, runs the sorts and raises NotifyEvent with comparison and
        /// swap counts, which sorts_NotifyEvent writes into the current table row.
        /// </summary>
        private Sorts sorts;
        //Az aktuális sorrendben hanyadik algoritmusnál tartunk a számításban éppen.
        private int currentSortIndex;
        //A koordinátarendszer szélessége és magassága.
        private int coordSystemWidth, coordSystemHeight;
        //Az input mérete.
        private int n;
        //A koordinátarendszerben az origo koordinátáit tároló és számoló pont.
        private Point origo;

        /// <summary>
        /// Runs the ticked sorts off the UI thread; cancellation is checked only between two
        /// algorithms.
        /// </summary>
        private BackgroundWorker sortWorker;
        //A választható rendezési algoritmusok neveihez kiíratásra alkalmasabb nevek.
        private Dictionary<string, string> sortDisplayNames;
        //A választható rendezési algoritmusokhoz megjelenítendő szín.
        private Dictionary<string, Color> sortColors;

        /// <summary>
        /// Builds the whole window in code. The order matters: most controls take their positions
        /// from controls created earlier, and bitmap must be set up before the first drawing call.
        /// </summary>
        public Statisztika(Kezdo parent_) {
            this.parent = parent_;
            this.parent.Charts = true;

            InitializeComponent();

            //Az ablak létrehozásakor rögtön ez legyen az input.
            sorts = new Sorts(GenerateRandomInput(1000));
            // n is the input size used for the reference curves. It is brought back in step with
            // Elements here, in Restart and after a file is read.
            n = sorts.Elements.Count;
            // Subscribed once for the life of the window; the handler writes into the row given by
            // currentSortIndex.
            sorts.NotifyEvent += sorts_NotifyEvent;

            #region algorithm menu setting
            algorithms_help = new Label();
            algorithms_help.Location = new Point(0+20, 0+15);
            algorithms_help.AutoSize = false;
            algorithms_help.Size = new Size(180, 20);
            algorithms_help.Font = new Font(algorithms_help.Font.FontFamily, 9, FontStyle.Bold);
            algorithms_help.BackColor = Color.Transparent;
            algorithms_help.Text = "Választható algoritmusok";
            Controls.Add(algorithms_help);

            Algorithms = new List<CheckBox>();
            #region initializing Algorithms list
            Algorithms.Add(new CheckBox());
            // The first box sits 5 px below the heading, and the loop below stacks each next box
            // 25 px lower (20 px height plus a 5 px gap).
            Algorithms[0].Location = new Point(0+40, algorithms_help.Location.Y + algorithms_help.Size.Height + 5);
            Algorithms[0].AutoSize = false;
            Algorithms[0].Size = new Size(120, 20);
            Algorithms[0].TextAlign = ContentAlignment.MiddleLeft;
            Algorithms[0].BackColor = Color.Transparent;
            Algorithms[0].Text = "Buborék rendezés";
            Algorithms[0].Checked = true;
            Controls.Add(Algorithms[0]);

            for (int i = 1; i < 5; i++) {
                Algorithms.Add(new CheckBox());
                Algorithms[i].Location = new Point(Algorithms[i - 1].Location.X, Algorithms[i - 1].Location.Y + Algorithms[i - 1].Size.Height + 5);
                Algorithms[i].AutoSize = false;
                Algorithms[i].Size = new Size(120, 20);
                Algorithms[i].TextAlign = ContentAlignment.MiddleLeft;
                Algorithms[i].BackColor = Color.Transparent;
                Algorithms[i].Checked = true;
                Controls.Add(Algorithms[i]);
            }
            #endregion
            // These captions are also the dictionary keys of sortDisplayNames and sortColors, and
            // sortWorker_DoWork writes the same strings into the table. All three places must
            // spell them identically, or the lookups in DrawStatistics fail.
            Algorithms[1].Text = "Beszúró rendezés";
            Algorithms[2].Text = "Versenyrendezés";
            Algorithms[3].Text = "Kupacrendezés";
            Algorithms[4].Text = "Gyorsrendezés";

            sortDisplayNames = new Dictionary<string, string>();
            // Chart captions. The longer names get a line break so they fit the 60 px wide label
            // under each bar.
            sortDisplayNames.Add(Algorithms[0].Text, Algorithms[0].Text);
            sortDisplayNames.Add(Algorithms[1].Text, Algorithms[1].Text);
            sortDisplayNames.Add(Algorithms[2].Text, "Verseny-\nrendezés");
            sortDisplayNames.Add(Algorithms[3].Text, "Kupac\nrendezés");
            sortDisplayNames.Add(Algorithms[4].Text, "Gyors\nrendezés");

            sortColors = new Dictionary<string, Color>();
            // One colour per algorithm, used both for its checkbox text and for its bar in the
            // chart.
            sortColors.Add(Algorithms[0].Text, Color.FromArgb(255, 50, 50));
            sortColors.Add(Algorithms[1].Text, Color.Purple);
            sortColors.Add(Algorithms[2].Text, Color.Orange);
            sortColors.Add(Algorithms[3].Text, Color.Green);
            sortColors.Add(Algorithms[4].Text, Color.Blue);

            for (int i = 0; i < Algorithms.Count; i++) {
                Algorithms[i].ForeColor = sortColors[Algorithms[i].Text];
            }

            randomInput_help = new Label();
            // Placed 40 px under the last checkbox and 20 px left of it, in line with the heading.
            // The input section below chains each control to the one above it, so moving one
            // shifts the rest.
            randomInput_help.Location = new Point(Algorithms[Algorithms.Count - 1].Location.X - 20, Algorithms[Algorithms.Count - 1].Location.Y + Algorithms[Algorithms.Count - 1].Size.Height + 40);
            randomInput_help.AutoSize = false;
            randomInput_help.Size = new Size(100, 20);
            randomInput_help.BackColor = Color.Transparent;
            randomInput_help.Text = "Véletlen input";
            randomInput_help.Font = new Font(randomInput_help.Font.FontFamily, 9, FontStyle.Bold);
            Controls.Add(randomInput_help);

            randomInput_size_help = new Label();
            randomInput_size_help.Location = new Point(randomInput_help.Location.X + randomInput_help.Size.Width/5 - 10, randomInput_help.Location.Y + randomInput_help.Size.Height + 2);
            randomInput_size_help.AutoSize = false;
            randomInput_size_help.Size = new Size(80, 20);
            randomInput_size_help.TextAlign = ContentAlignment.MiddleCenter;
            randomInput_size_help.BackColor = Color.Transparent;
            randomInput_size_help.Text = "Input méret:";
            randomInput_size_help.Font = new Font(randomInput_help.Font.FontFamily, 9f, FontStyle.Regular);
            Controls.Add(randomInput_size_help);

            numberOfElements = new NumericUpDown();
            numberOfElements.Location = new Point(randomInput_size_help.Location.X + randomInput_size_help.Size.Width, randomInput_help.Location.Y + randomInput_help.Size.Height + 4);
            numberOfElements.AutoSize = false;
            numberOfElements.Size = new Size(55, 25);
            numberOfElements.Font = new Font(numberOfElements.Font.FontFamily, 8, FontStyle.Regular);
            // Random inputs are 100 to 9999 elements long; the default matches the 1000-element
            // input built above.
            numberOfElements.Minimum = 100;
            numberOfElements.Maximum = 9999;
            numberOfElements.Value = 1000;
            Controls.Add(numberOfElements);

            randomInput_button = new Button();
            randomInput_button.Location = new Point(numberOfElements.Location.X + numberOfElements.Size.Width + 10, numberOfElements.Location.Y - 1);
            randomInput_button.AutoSize = false;
            randomInput_button.Size = new Size(30, 22);
            randomInput_button.Text = "OK";
            Controls.Add(randomInput_button);
            randomInput_button.Click += new EventHandler(randomInput_button_Click);

            randomInputGenerated_help = new Label();
            randomInputGenerated_help.Location = new Point(randomInput_help.Location.X, randomInput_size_help.Location.Y + randomInput_size_help.Size.Height + 5);
            randomInputGenerated_help.AutoSize = false;
            randomInputGenerated_help.Size = new Size(200, 20);
            randomInputGenerated_help.TextAlign = ContentAlignment.MiddleCenter;
            randomInputGenerated_help.BackColor = Color.Transparent;
            randomInputGenerated_help.ForeColor = Color.FromArgb(100, 120, 200);
            randomInputGenerated_help.Text = "Véletlenszerű input legenerálva";
            randomInputGenerated_help.Visible = false;
            randomInputGenerated_help.Font = new Font(randomInputGenerated_help.Font.FontFamily, 9, FontStyle.Italic);
            Controls.Add(randomInputGenerated_help);

            fileIn_help = new Label();
            fileIn_help.Location = new Point(randomInput_help.Location.X, randomInputGenerated_help.Location.Y + randomInputGenerated_help.Size.Height + 35);
            fileIn_help.AutoSize = false;
            fileIn_help.Size = new Size(100, 20);
            fileIn_help.BackColor = Color.Transparent;
            fileIn_help.Text = "File beolvasás";
            fileIn_help.Font = new Font(randomInput_help.Font.FontFamily, 9f, FontStyle.Bold);
            Controls.Add(fileIn_help);

            fileIn_button = new Button();
            fileIn_button.Location = new Point(randomInput_size_help.Location.X + 10, fileIn_help.Location.Y + fileIn_help.Size.Height + 2);
            fileIn_button.AutoSize = false;
            fileIn_button.Size = new Size(100, 22);
            fileIn_button.Text = "Megnyitás";
            Controls.Add(fileIn_button);
            fileIn_button.Click += new EventHandler(fileIn_button_Click);

            fileOpened_help = new Label();
            fileOpened_help.Location = new Point(fileIn_help.Location.X, fileIn_button.Location.Y + fileIn_button.Size.Height + 5);
            fileOpened_help.AutoSize = false;
            fileOpened_help.Size = new Size(200, 20);
            fileOpened_help.TextAlign = ContentAlignment.MiddleCenter;
            fileOpened_help.BackColor = Color.Transparent;
            fileOpened_help.ForeColor = Color.FromArgb(200, 70, 70);
            fileOpened_help.Text = "Nem sikerült megnyitni a file-t!";
            fileOpened_help.Visible = false;
            fileOpened_help.Font = new Font(fileOpened_help.Font.FontFamily, 9, FontStyle.Italic);
            Controls.Add(fileOpened_help);

            start_button = new Button();
            // START sits 50 px below the file button, and the form height is derived from its
            // bottom edge.
            start_button.Location = new Point(randomInputGenerated_help.Location.X + 50, fileIn_button.Location.Y + fileIn_button.Size.Height + 50);
            start_button.AutoSize = false;
            start_button.Size = new Size(100, 25);
            start_button.Text = "START";
            Controls.Add(start_button);
            start_button.Click += new EventHandler(start_button_Click);
            #endregion
            #region statistics menu setting
            statistics_help = new Label();
            // The statistics table starts 15 px to the right of the algorithm heading, on the same
            // line.
            statistics_help.Location = new Point(algorithms_help.Location.X + algorithms_help.Size.Width + 15, algorithms_help.Location.Y);
            statistics_help.AutoSize = false;
            statistics_help.Size = new Size(200, 20);
            statistics_help.TextAlign = ContentAlignment.MiddleCenter;
            statistics_help.BackColor = Color.Transparent;
            statistics_help.Text = "Statisztikák";
            statistics_help.Visible = true; //Az elnevezésen kívül nem kell külön labelt készíteni, lehet egy mezőt használni a kettőhöz, hiszen a statisztikák elnevezése sosem változik.
            statistics_help.Font = new Font(statistics_help.Font.FontFamily, 9, FontStyle.Bold);
            Controls.Add(statistics_help);

            // Row 0 holds the column headers, and rows 1 to 5 each hold one finished algorithm in
            // run order. The columns are name, comparisons and swaps.
            statistics_labels = new List<List<Label>>(6);
            #region initializing statistics_labels list
            statistics_labels.Add(new List<Label>());
            statistics_labels[0].Add(new Label());
            statistics_labels[0][0].Location = new Point(statistics_help.Location.X + 80, statistics_help.Location.Y + statistics_help.Size.Height + 20);
            statistics_labels[0][0].AutoSize = false;
            statistics_labels[0][0].Size = new Size(100, 20);
            statistics_labels[0][0].TextAlign = ContentAlignment.MiddleCenter;
            statistics_labels[0][0].BackColor = Color.Transparent;
            statistics_labels[0][0].Text = "Algoritmus neve";
            statistics_labels[0][0].Font = new Font(statistics_labels[0][0].Font.FontFamily, 8f, FontStyle.Italic);
            Controls.Add(statistics_labels[0][0]);

            statistics_labels[0].Add(new Label());
            statistics_labels[0][1].Location = new Point(statistics_labels[0][0].Location.X + statistics_labels[0][0].Size.Width + 15, statistics_labels[0][0].Location.Y);
            statistics_labels[0][1].AutoSize = false;
            statistics_labels[0][1].Size = new Size(100, 30);
            statistics_labels[0][1].TextAlign = ContentAlignment.MiddleCenter;
            statistics_labels[0][1].BackColor = Color.Transparent;
            statistics_labels[0][1].Text = "Összehasonlítások\n száma";
            statistics_labels[0][1].Font = statistics_labels[0][0].Font;
            Controls.Add(statistics_labels[0][1]);

            statistics_labels[0].Add(new Label());
            statistics_labels[0][2].Location = new Point(statistics_labels[0][1].Location.X + statistics_labels[0][1].Size.Width + 15, statistics_labels[0][0].Location.Y);
            statistics_labels[0][2].AutoSize = false;
            statistics_labels[0][2].Size = new Size(100, 20);
            statistics_labels[0][2].TextAlign = ContentAlignment.MiddleCenter;
            statistics_labels[0][2].BackColor = Color.Transparent;
            statistics_labels[0][2].Text = "Cserék száma";
            statistics_labels[0][2].Font = statistics_labels[0][0].Font;
            Controls.Add(statistics_labels[0][2]);

            for (int i = 1; i < 6; i++) {
                statistics_labels.Add(new List<Label>());
                for (int j = 0; j < 3; j++) {
                    statistics_labels[i].Add(new Label());
                    // Row i sits 30*i + 10 px below the header row: 20 px label height plus 10 px
                    // gap per row, plus 10 px extra under the 30 px tall header cell. For example,
                    // row 1 is at +40 and row 2 at +70.
                    statistics_labels[i][j].Location = new Point(statistics_labels[0][j].Location.X, statistics_labels[0][0].Location.Y + i * statistics_labels[0][0].Size.Height + i * 10 + 10);  //felső szimmetria miatt
                    statistics_labels[i][j].AutoSize = false;
                    statistics_labels[i][j].Size = new Size(100, 20);
                    statistics_labels[i][j].TextAlign = ContentAlignment.MiddleCenter;
                    statistics_labels[i][j].BackColor = Color.Transparent;
                    if (j == 0) statistics_labels[i][j].Font = new Font(new FontFamily("Comic Sans MS"), 8f, FontStyle.Regular);
                    else statistics_labels[i][j].Font = new Font(statistics_labels[i][j].Font.FontFamily, 8f, FontStyle.Regular);

                    Controls.Add(statistics_labels[i][j]);
                }
            }
            #endregion

            coordSystem_labels = new List<Label>();
            // Both curve captions get their text and position in DrawStatistics; until then they
            // stay hidden.
            log2n_help = new Label();
            log2n_help.AutoSize = false;
            log2n_help.Size = new Size(60, 15);
            log2n_help.TextAlign = ContentAlignment.MiddleCenter;
            log2n_help.BackColor = Color.Transparent;
            log2n_help.Text = "n*log n";
            log2n_help.Visible = false;
            log2n_help.Font = new Font(log2n_help.Font.FontFamily, 7f, FontStyle.Italic);
            Controls.Add(log2n_help);

            nsquare_help = new Label();
            nsquare_help.AutoSize = false;
            nsquare_help.Size = new Size(60, 15);
            nsquare_help.TextAlign = ContentAlignment.MiddleCenter;
            nsquare_help.BackColor = Color.Transparent;
            nsquare_help.Text = "n^2";
            nsquare_help.Visible = false;
            nsquare_help.Font = new Font(nsquare_help.Font.FontFamily, 7f, FontStyle.Italic);
            Controls.Add(nsquare_help);

            // Origin of the chart, 100 px right of the swaps column and level with the file
            // button. Axes, bars, captions and the erased area are all measured from it.
            origo = new Point(statistics_labels[0][2].Location.X + statistics_labels[0][2].Size.Width + 100, fileIn_button.Location.Y);
            stats_choose = new ComboBox();
            stats_choose.DropDownStyle = ComboBoxStyle.DropDownList;
            stats_choose.Location = new Point(origo.X - 60, algorithms_help.Location.Y);
            stats_choose.AutoSize = false;
            stats_choose.Size = new Size(200, 15);
            stats_choose.Items.Add("Összehasonlítások száma");
            stats_choose.Items.Add("Cserék száma");
            stats_choose.SelectedIndex = 0;
            stats_choose.Visible = false;

            stats_choose.Font = new Font(stats_choose.Font.FontFamily, 9, FontStyle.Bold);
            Controls.Add(stats_choose);
            stats_choose.SelectedIndexChanged += new EventHandler(stats_choose_SelectedIndexChanged);
            #endregion

            // Setting minimum, maximum and size to the same value fixes the window at 1040 px
            // wide, ending 60 px below START.
            this.MinimumSize = this.MaximumSize = this.Size = new Size(1040, start_button.Location.Y + start_button.Size.Height + 60);

            #region coordinate system
            // Row 1 is the first data row, so 1 means no algorithm has been recorded yet.
            currentSortIndex = 1;

            // bitmap is assigned only through this ref call, and DrawMenuLines right after it
            // draws into bitmap, so this call must come first.
            parent.InitializeBitmap(ref bitmap, this);
            menuLinesColor = Color.FromArgb(140, 130, 150);
            DrawMenuLines();
            // From here on, every repaint copies bitmap to the form.
            this.Paint += Statisztika_Paint;

            // Both axes are 240 px long. DrawCoordSystem and the bar heights in DrawStatistics use
            // these values, so they must be set before the call below.
            coordSystemWidth =  coordSystemHeight = 240;
            DrawCoordSystem();
            #endregion

            #region sorting
            sortWorker = new BackgroundWorker();
            // Needed for CancelAsync in start_button_Click; DoWork polls CancellationPending
            // between algorithms.
            sortWorker.WorkerSupportsCancellation = true;
            sortWorker.DoWork += sortWorker_DoWork;
            sortWorker.RunWorkerCompleted += sortWorker_RunWorkerCompleted;
            #endregion
        }
        #region randomInput_methods
        /// <summary>
        /// Véletlen inputot generál a kapott hosszúsággal.
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private List<int> GenerateRandomInput(int length) {
            List<int> Elements = new List<int>();
            // The seed is the millisecond part of the current time, so it only takes values from 0
            // to 999.
            Random r = new Random(DateTime.Now.Millisecond);

            // Next excludes its upper bound, so the values range from 1 to 7999.
            for (int i = 0; i < length; i++) Elements.Add(r.Next(1,8000));

            return Elements;
        }
        #endregion
        #region form_Paint
        private void Statisztika_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;

            // Copies the back buffer at full size to the top-left corner of the form.
            g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
        }
        /// <summary>
        /// Az ablakon levő menüvezeték vonalakat rajzolja ki a bitmapre, majd frissíti az ablakot.
        /// </summary>
        private void DrawMenuLines() {
            Graphics g = Graphics.FromImage(bitmap);
            Pen menuLines_pen = new Pen(menuLinesColor);

            // The vertical part of each bracket is drawn at left + 20, which is 40 px right of the
            // random-input OK button.
            int left = randomInput_button.Location.X + randomInput_button.Size.Width + 20;
            int algorithmsBottom = Algorithms[4].Location.Y + Algorithms[4].Size.Height;
            // Each pair of lines draws a bracket: a vertical line on the right of a menu section,
            // then a horizontal line back to x = 30 under it. This pair closes the algorithm list
            // 20 px below its last box.
            g.DrawLine(menuLines_pen, left + 20, 25, left + 20, algorithmsBottom + 20);
            g.DrawLine(menuLines_pen, left + 20, algorithmsBottom + 20, 30, algorithmsBottom + 20);

            int randomInputBottom = randomInputGenerated_help.Location.Y + randomInputGenerated_help.Size.Height;
            // Second bracket: from 45 px under the last checkbox down to 15 px below the
            // 'generated' message.
            g.DrawLine(menuLines_pen, left + 20, Algorithms[4].Location.Y + Algorithms[4].Size.Height + 45, left + 20, randomInputBottom + 15);
            g.DrawLine(menuLines_pen, left + 20, randomInputBottom + 15, 30, randomInputBottom + 15);

            int fileInputBottom = fileOpened_help.Location.Y + fileOpened_help.Size.Height + 10;
            // Third bracket, around the file section, ending 10 px under the file message.
            g.DrawLine(menuLines_pen, left + 20, fileIn_help.Location.Y + fileIn_help.Size.Height - 5, left + 20, fileInputBottom);
            g.DrawLine(menuLines_pen, left + 20, fileInputBottom, 30, fileInputBottom);

            menuLines_pen.Dispose();
            g.Dispose();

            // Refresh raises Paint, which copies the updated bitmap to the screen.
            this.Refresh();
        }
        /// <summary>
        /// Az ablakon levő koordinátarendszert rajzolja meg bitmapre.
        /// </summary>
        private void DrawCoordSystem() {
            // Does not refresh the form. The callers refresh it later, or it shows on the next
            // Paint.
            Graphics g = Graphics.FromImage(bitmap);
            Pen menuLines_pen = new Pen(menuLinesColor);

            int left = origo.X;
            // top leaves 20 px above the 240 px axis for the arrowhead; for example, origo.Y = 300
            // gives 300 - 240 - 20 = 40.
            int top = origo.Y - coordSystemHeight - 20;
            // Grey separator between the table and the chart, 70 px left of the y axis.
            g.DrawLine(menuLines_pen, left - 70, top + 20, left - 70, randomInput_button.Location.Y);

            menuLines_pen.Color = Color.Black;
            g.DrawLine(menuLines_pen, left, top, left - 10, top + 10);  //y tengely nyila
            g.DrawLine(menuLines_pen, left, top, left + 10, top + 10);
            g.DrawLine(menuLines_pen, left, top, left, origo.Y + 20);

            left -= 20;
            top = origo.Y;
            // The x axis spans from origo.X - 20 to origo.X + 260, which is 20 px past the 240 px
            // width.
            g.DrawLine(menuLines_pen, left, top, origo.X + coordSystemWidth + 20, top);     //x tengely
            // left becomes origo.X - 20 + 280 = origo.X + 260, the end of the x axis, where the
            // arrowhead is drawn.
            left += 280;
            g.DrawLine(menuLines_pen, left, top, left - 10, top - 10);      //x tengely nyila
            g.DrawLine(menuLines_pen, left, top, left - 10, top + 10);

            g.Dispose();
            menuLines_pen.Dispose();
        }
        /// <summary>
        /// A jelenlegi formon megjelenő statisztikához tartozó oszlopdiagramot rajzolja ki. A jelenlegi statisztika a stats_choose ComboBox-ból olvasható ki.
        /// </summary>
        private void DrawStatistics() {
            // SelectedIndex 0 or 1, plus one, gives the table column: 1 for comparisons, 2 for
            // swaps.
            int choice_index = stats_choose.SelectedIndex + 1;

            List<int> statistics = new List<int>();

            // Reads back the numbers written by sorts_NotifyEvent from rows 1 to currentSortIndex
            // - 1. It needs at least one filled row holding an integer in the chosen cell, because
            // statistics[largest_index] is read below.
            for (int i = 1; i < currentSortIndex; i++) statistics.Add(Convert.ToInt32(statistics_labels[i][choice_index].Text));
            int largest_index = FindLargest(statistics);

            // Reference values for the two dashed lines. For example, n = 1000 gives n^2 =
            // 1,000,000 and n*log n = 1000 * 10 = 10,000, since log2 1000 ≈ 9.97 rounds to 10.
            // Math.Max keeps the logarithm at 0 for an empty input.
            long nsquare = Convert.ToInt64(Math.Pow(n, 2));
            nsquare_help.Text = "n^2";
            int log2n = n * Convert.ToInt32(Math.Log(Math.Max(n, 1), 2));
            log2n_help.Text = "n*log n";
            // rightExtreme is the value drawn at the full 240 px axis height; every bar and line
            // is scaled by value / rightExtreme.
            int rightExtreme = statistics[largest_index];
            // When n^2 lies above the largest bar, it is halved until it is at most twice the
            // largest value. It then ends in (largest, 2*largest] and becomes the top of the
            // scale, and the caption records the divisor.
            if (statistics[largest_index] < nsquare) {
                int nsquare_factor = 1;   //Az n^2-et ennyivel kell osztani, hogy a függvény "középpontjába" kerüljön.
                // For example, n = 1000 and largest swaps 3000: 1,000,000 is halved eight times to
                // 3906, giving "(n^2)/256" and rightExtreme = 3906.
                while (statistics[largest_index] * 2 < nsquare) { nsquare /= 2; nsquare_factor *= 2; }
                if (nsquare_factor > 1) nsquare_help.Text = "(n^2)/" + nsquare_factor;
                rightExtreme = (int)nsquare;
            }
            int log2n_factor;
            // n*log n is halved against the largest bar, not against rightExtreme. Continuing the
            // example, 10,000 becomes 5000 with "(n*log n)/2", and since 5000 > 3906 it becomes
            // the new rightExtreme.
            if (rightExtreme < log2n) {  //A kapott legnagyobb statisztikához viszonyítva nem eléggé fog látszódni az n*log n függvény, amin megpróbál segíteni.
                log2n_factor = 1;   //Az n*log2n-et ennyivel kell osztani, hogy a függvény "középpontjába" kerüljön.
                while (statistics[largest_index] * 2 < log2n) { log2n /= 2; log2n_factor *= 2; }
                if (log2n_factor > 1) log2n_help.Text = "(n*log n)/" + log2n_factor;
                if (log2n > rightExtreme) rightExtreme = log2n;
            }
            // An all-zero choice (the swaps of tournament sort alone) leaves no scale to divide by.
            if (rightExtreme == 0) rightExtreme = 1;

            // The caption's y is the origin minus the scaled height. The next line moves it up by
            // half its height, so the dashed line passes through its middle.
            log2n_help.Location = new Point(origo.X - log2n_help.Size.Width - 7, origo.Y - Convert.ToInt32((Convert.ToDouble(log2n)/Convert.ToDouble(rightExtreme)) * Convert.ToDouble(coordSystemHeight)));
            log2n_help.Location = new Point(log2n_help.Location.X, log2n_help.Location.Y - log2n_help.Size.Height / 2);
            log2n_help.Visible = true;
            nsquare_help.Location = new Point(origo.X - nsquare_help.Size.Width - 5, origo.Y - Convert.ToInt32((Convert.ToDouble(nsquare) / Convert.ToDouble(rightExtreme)) * Convert.ToDouble(coordSystemHeight)));
            nsquare_help.Location = new Point(nsquare_help.Location.X, nsquare_help.Location.Y - nsquare_help.Size.Height / 2);
            nsquare_help.Visible = true;

            Graphics g = Graphics.FromImage(bitmap);
            SolidBrush dataBrush = new SolidBrush(Color.FromArgb(100,149,237));
            int width = 30;
            int gap = 20;
            // Bars start 20 px right of the y axis, 30 px wide with 20 px gaps, so bar i starts at
            // origo.X + 50*i + 20. Its top is origo.Y - value / rightExtreme * 240, and its height
            // reaches down to the x axis.
            for (int i = 0; i < statistics.Count; i++) {
                // The colour is looked up by the name in the bar's table row, i + 1, because row 0
                // is the header.
                dataBrush.Color = sortColors[statistics_labels[i + 1][0].Text];
                g.FillRectangle(dataBrush, origo.X + (i * (width + gap) )+ 20, Convert.ToInt32(Convert.ToDouble(origo.Y) - (Convert.ToDouble(statistics[i]) / Convert.ToDouble(rightExtreme)) * Convert.ToDouble(coordSystemHeight)), width,  (origo.Y - (Convert.ToInt32(Convert.ToDouble(origo.Y) - (Convert.ToDouble(statistics[i]) / Convert.ToDouble(rightExtreme)) * Convert.ToDouble(coordSystemHeight)))));

                // A name label is created under each bar on the first draw after a run; a redraw
                // reuses it.
                if (coordSystem_labels.Count <= i)
                    coordSystem_labels.Add(new Label());
                coordSystem_labels[i].AutoSize = false;
                coordSystem_labels[i].Size = new Size(60, 30);
                // The caption is 60 px wide and shifted 15 px left, so it is centred under the 30
                // px bar, 5 px below the x axis.
                coordSystem_labels[i].Location = new Point(origo.X + (i * (width + gap)) + 20 - coordSystem_labels[i].Size.Width / 4, origo.Y + 5);
                coordSystem_labels[i].Font = new Font(statistics_labels[i][0].Font.FontFamily, 7, FontStyle.Regular);   //csak hozzá képest van méretezve, ezért kell ez is
                coordSystem_labels[i].TextAlign = ContentAlignment.MiddleCenter;
                // Display name with its line break, looked up by the same row name as the colour.
                coordSystem_labels[i].Text = sortDisplayNames[statistics_labels[i + 1][0].Text];
                coordSystem_labels[i].BackColor = Color.Transparent;

                this.Controls.Add(coordSystem_labels[i]);
            }
            dataBrush.Dispose();

            Pen n_log2n_pen = new Pen(Color.FromArgb(200, 50, 50));
            n_log2n_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // Dashed red line through the n*log n caption's centre, from 5 px left of the axis to
            // the end of the 240 px width.
            g.DrawLine(n_log2n_pen, origo.X-5, log2n_help.Location.Y + log2n_help.Size.Height/2, origo.X + coordSystemWidth, log2n_help.Location.Y + log2n_help.Size.Height / 2);
            n_log2n_pen.Color = Color.FromArgb(50, 50, 200);
            // The same pen, recoloured blue, draws the n^2 line.
            g.DrawLine(n_log2n_pen, origo.X - 5, nsquare_help.Location.Y + log2n_help.Size.Height / 2, origo.X + coordSystemWidth, nsquare_help.Location.Y + nsquare_help.Size.Height / 2);

            g.Dispose();
            n_log2n_pen.Dispose();
            // Refresh shows the bars; the name labels added above are child controls drawn over
            // the bitmap.
            this.Refresh();
        }
        /// <summary>
        /// Egy statisztika halmazból visszaadja a legnagyobb tagjának indexét.
        /// </summary>
        /// <param name="statistics">A statisztika halmaz.</param>
        /// <returns>A legnagyobb tag indexe.</returns>
        private int FindLargest(List<int> statistics) {
            // Starts at index 0 and moves only on a strictly larger value, so ties keep the first
            // index, and an empty or one-element list gives 0.
            int largest_index = 0;
            for (int i = 1; i < statistics.Count; i++) {
                if (statistics[i] > statistics[largest_index]) largest_index = i;
            }
            return largest_index;
        }
        /// <summary>
        /// A koordinátarendszer területét lefesti bitmapen világosszürkével.
        /// </summary>
        private void EraseCoordSystem() {   //Érdemesebb csak a kirajzolás előtt meghívni.
            // Fills every pixel column from 20 px left of the origin to the form's right edge with
            // light grey. This covers the axes, bars and dashed lines but not the separator 70 px
            // left of the axis. Bar name labels are controls, not bitmap pixels, so this leaves
            // them in place.
            Graphics g = Graphics.FromImage(bitmap);
            Pen pen = new Pen(Color.LightGray);
            for (int i = origo.X - 20; i < this.Size.Width; i++)
                g.DrawLine(pen, i, 0, i, this.Size.Height);

            pen.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Redraws the chart for the newly chosen statistic: erase, redraw the axes, then the bars.
        /// DrawStatistics reuses the existing bar labels instead of creating new ones.
        /// </summary>
        private void stats_choose_SelectedIndexChanged(object sender, EventArgs e) {
            EraseCoordSystem();
            DrawCoordSystem();
            DrawStatistics();
        }
        /// <summary>
        /// Clears the previous run so a new one starts from row 1. Each filled table row is emptied
        /// and its chart label disposed, then the list is cleared so DrawStatistics creates fresh
        /// labels. This relies on coordSystem_labels holding one label per filled row, as
        /// DrawStatistics leaves it.
        /// </summary>
        private void Restart() {
            for (int i = 1; i < currentSortIndex; i++) {
                for (int j = 0; j < 3; j++) {
                    statistics_labels[i][j].Text = "";
                    statistics_labels[i][j].Refresh();
                }
                coordSystem_labels[i - 1].Text = "";
                coordSystem_labels[i - 1].Refresh();
                coordSystem_labels[i - 1].Dispose();
            }
            coordSystem_labels.Clear();
            currentSortIndex = 1;
            // Picks up a new random input, since randomInput_button_Click replaces Elements
            // without updating n.
            n = sorts.Elements.Count;
            // The chooser and the curve captions stay hidden until the next run completes.
            stats_choose.Visible = false;
            stats_choose.Refresh();
            nsquare_help.Visible = false;
            log2n_help.Visible = false;
            EraseCoordSystem();
            DrawCoordSystem();
            this.Refresh();
        }
        #endregion
        #region randomInput_methods
        private void randomInput_button_Click(object sender, EventArgs e) {
            // Only replaces the input; n and the table are updated by Restart when the next run
            // starts.
            sorts.Elements = GenerateRandomInput(Convert.ToInt32(numberOfElements.Value));
            randomInputGenerated_help.Visible = true;
        }
        #endregion
        #region fileInput
        private void fileIn_button_Click(object sender, EventArgs e) {
            FileRead();
        }
        /// <summary>
        /// Megnyitja a openFile_dialog_FileOk()-t, amikor a file kiválasztása sikeresen befejeződött.
        /// </summary>
        private void FileRead() {
            // A new dialog is created per click. ShowDialog blocks until it closes, and the
            // reading happens in openFile_dialog_FileOk, which runs only when a file is confirmed.
            OpenFileDialog openFile_dialog = new OpenFileDialog();
            openFile_dialog.FileOk += new CancelEventHandler(openFile_dialog_FileOk);

            openFile_dialog.ShowDialog();
        }
        /// <summary>
        /// Beolvassa a kiválasztott file-t és beállítja az inputot arra.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openFile_dialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
            // The sender is the dialog that raised FileOk, which gives access to the chosen file.
            OpenFileDialog dlg = (OpenFileDialog)sender;
            // Each line must hold exactly one integer. A blank or non-numeric line keeps the
            // current input and shows the error text. An empty file gives n=0.
            StreamReader reader = new StreamReader(dlg.OpenFile());
            // Lines are collected into a new list first, so a failure part way through leaves
            // sorts.Elements unchanged.
            List<int> elements = new List<int>();
            try {
                while (!reader.EndOfStream) {
                    elements.Add(Convert.ToInt32(reader.ReadLine()));
                }
            } catch (FormatException) {
                // e.Cancel is left unset, so the dialog closes even when the file is rejected.
                fileOpened_help.ForeColor = Color.FromArgb(200, 70, 70);
                fileOpened_help.Text = "Nem sikerült megnyitni a file-t!";
                fileOpened_help.Visible = true;
                // Returning here still runs the finally block, so the reader is closed on both
                // paths.
                return;
            } finally {
                reader.Close();
            }
            // Only a fully parsed file becomes the new input.
            sorts.Elements = elements;
            n = sorts.Elements.Count;
            // The success text takes the blue of the random-input message; the error path sets red
            // again.
            fileOpened_help.ForeColor = randomInputGenerated_help.ForeColor;
            fileOpened_help.Text = "File beolvasva.";
            fileOpened_help.Visible = true;
        }
        #endregion
        #region start
        /// <summary>
        /// The same button starts and stops. If idle with at least one box ticked, it starts a run;
        /// if busy, it requests cancellation; otherwise it reports that no algorithm is chosen.
        /// </summary>
        private void start_button_Click(object sender, EventArgs e) {
            if (!sortWorker.IsBusy && areThereAlgorithmsChosen()) {
                start_button.Text = "Leállítás";
                // The input stays as it is until the run ends.
                randomInput_button.Enabled = fileIn_button.Enabled = false;
                randomInputGenerated_help.Visible = false;
                randomInputGenerated_help.Refresh();
                fileOpened_help.Visible = false;
                fileOpened_help.Refresh();
                // Clears the previous run's rows and chart before the worker starts writing from
                // row 1 again.
                Restart();
                DrawCoordSystem();
                sortWorker.RunWorkerAsync();
            } else if (sortWorker.IsBusy) {
                // Cancellation takes effect only after the algorithm in progress finishes.
                // RunWorkerCompleted still runs and draws the rows filled so far.
                sortWorker.CancelAsync();
                start_button.Text = "START";
            } else MessageBox.Show("Nincs algoritmus kiválasztva!");
        }
        /// <summary>
        /// Stops at the first ticked box. The assignment inside the loop condition leaves ret as
        /// that box's state, so the result is false only if no box is ticked.
        /// </summary>
        private bool areThereAlgorithmsChosen() {
            bool ret = false;
            int i = 0;
            while (i < Algorithms.Count && !(ret = Algorithms[i].Checked)) i++;
            return ret;
        }
        #region sorting
        /// <summary>
        /// Runs on the worker thread. Each ticked algorithm, in checkbox order, gets the next table
        /// row: its name is written, the sort runs while sorts_NotifyEvent fills in the counts,
        /// then currentSortIndex moves on. Unticked algorithms leave no gap.
        /// </summary>
        private void sortWorker_DoWork(object sender, DoWorkEventArgs e) {
            // The lambdas read currentSortIndex when they run, not when they are created. Invoke
            // waits until the UI thread has run them, so they see the row before the increment.
            MethodInvoker lblSetText_in_mainThread_dlg1 = ()
                    => { statistics_labels[currentSortIndex][0].Text = "Buborék rendezés";
                        statistics_labels[currentSortIndex][0].Refresh(); };   //Lambdaként van megadva a művelet.
            if (Algorithms[0].Checked) {
                // Controls may only be changed on the UI thread, so the update is marshalled
                // through Invoke on the label.
                statistics_labels[currentSortIndex][0].Invoke(lblSetText_in_mainThread_dlg1);  //Ezt minden szálból meg lehet hívni.
                sorts.BubbleSort();
                currentSortIndex++;
            }
            // Polled only between algorithms; a sort already running is not interrupted.
            if (sortWorker.CancellationPending) { e.Cancel = true; return; }

            MethodInvoker lblSetText_in_mainThread_dlg2 = () 
                    => { statistics_labels[currentSortIndex][0].Text = "Beszúró rendezés";
                        statistics_labels[currentSortIndex][0].Refresh(); };
            if (Algorithms[1].Checked) { 
                statistics_labels[currentSortIndex][0].Invoke(lblSetText_in_mainThread_dlg2);
                sorts.InsertionSort();
                currentSortIndex++;
            }
            if (sortWorker.CancellationPending) { e.Cancel = true; return; }

            MethodInvoker lblSetText_in_mainThread_dlg3 = () 
                    => { statistics_labels[currentSortIndex][0].Text = "Versenyrendezés";
                        statistics_labels[currentSortIndex][0].Refresh(); };
            if (Algorithms[2].Checked) { 
                statistics_labels[currentSortIndex][0].Invoke(lblSetText_in_mainThread_dlg3);
                sorts.TournamentSort();
                currentSortIndex++;
            }
            if (sortWorker.CancellationPending) { e.Cancel = true; return; }

            MethodInvoker lblSetText_in_mainThread_dlg4 = () 
                    => { statistics_labels[currentSortIndex][0].Text = "Kupacrendezés";
                        statistics_labels[currentSortIndex][0].Refresh(); };
            if (Algorithms[3].Checked) {
                statistics_labels[currentSortIndex][0].Invoke(lblSetText_in_mainThread_dlg4);
                sorts.HeapSort();
                currentSortIndex++;
            }
            if (sortWorker.CancellationPending) { e.Cancel = true; return; }

            MethodInvoker lblSetText_in_mainThread_dlg5 = () 
                    => { statistics_labels[currentSortIndex][0].Text = "Gyorsrendezés";
                        statistics_labels[currentSortIndex][0].Refresh(); };
            if (Algorithms[4].Checked) {
                statistics_labels[currentSortIndex][0].Invoke(lblSetText_in_mainThread_dlg5);
                sorts.QuickSort();
                currentSortIndex++;
            }
        }
        /// <summary>
        /// Handles progress reports from sorts. Each call overwrites the current row's comparison
        /// and swap cells, so the last report of a sort is what DrawStatistics later parses.
        /// </summary>
        private void sorts_NotifyEvent(object sender, NotifyEventArgs e) {
            MethodInvoker lblSetText_in_mainThread_dlg1 
                = () => { statistics_labels[currentSortIndex][1].Text = e.Compares.ToString();
                          statistics_labels[currentSortIndex][1].Refresh(); };
            // Invoke runs the update on the UI thread and waits for it, so e and currentSortIndex
            // are read before the worker continues.
            statistics_labels[currentSortIndex][1].Invoke(lblSetText_in_mainThread_dlg1);

            MethodInvoker lblSetText_in_mainThread_dlg2
                = () => { statistics_labels[currentSortIndex][2].Text = e.Swaps.ToString();
                          statistics_labels[currentSortIndex][2].Refresh(); };      
            statistics_labels[currentSortIndex][2].Invoke(lblSetText_in_mainThread_dlg2);
        }
        /// <summary>
        /// Raised after DoWork returns, whether it finished or was cancelled. It draws the chart
        /// from the filled rows and re-enables the input buttons disabled in start_button_Click.
        /// </summary>
        private void sortWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            DrawStatistics();
            stats_choose.Visible = true;
            randomInput_button.Enabled = fileIn_button.Enabled = true;
            start_button.Enabled = true;
            start_button.Text = "START";
        }
        #endregion
        #endregion
        #region closing_form
        /// <summary>
        /// Pairs with the constructor setting parent.Charts to true.
        /// </summary>
        private void Grafikonok_FormClosed(object sender, FormClosedEventArgs e) {
            parent.Charts = false;
        }
        private void Grafikonok_FormClosing(object sender, FormClosingEventArgs e) {
            // The window cannot be closed while a run is in progress; otherwise the user must
            // confirm with Yes.
            if (!sortWorker.IsBusy) {
                DialogResult dresult = MessageBox.Show("Biztosan be akarja zárni a statisztika ablakot?", "Bezárás", MessageBoxButtons.YesNo);
                if (dresult == System.Windows.Forms.DialogResult.No) e.Cancel = true;
                else e.Cancel = false;
            } else {
                MessageBox.Show("Kérem várjon, amíg a műveletek befejeződnek!", "Várjon...", MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }
        #endregion
    }
}
