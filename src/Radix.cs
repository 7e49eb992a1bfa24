/*
 * Animates radix sorting, step by step, on rows of binary digits in a Windows Forms window opened
 * from a Kezdo form. The digits live in ElementList as one string per row and are mirrored in a
 * flat Label grid indexed row * bit count + column. A hidden NumericUpDown grid sits at the same
 * places for editing, and a second Label grid is shown only for the backward variant. Restart
 * builds a RadixSorter whose events feed this form: LinesSwapped and RoundEnded only set indices
 * and flags that NextStep acts on at the next click or timer tick, while the backward handlers
 * rewrite the grids at once. Menu lines and the column arrow are drawn into one bitmap that
 * formPaint copies to the screen, so every rebuild of that bitmap must be followed by redrawing
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace Rendezesek
{
    /// <summary>
    /// The window size tracks the grids: SetSize and the bit count handler set MinimumSize,
    /// MaximumSize and Size to the same value, so the user cannot resize it. Each size change
    /// rebuilds the bitmap through the parent.
    /// </summary>
    public class Radix : Form
    {
        // Interface
        private Button NextStep_button;
        /// <summary>
        /// Index 0 runs RadixForward and index 1 runs RadixBackwards. Restart and NextStep branch
        /// on this index, and every change of it rebuilds the sorter through Restart.
        /// </summary>
        private ComboBox whichRadix;
        /// <summary>
        /// Refills ElementList with random bits while keeping the current row and bit counts, then
        /// restarts the run.
        /// </summary>
        private Button RandomInput_button;

        /// <summary>
        /// Azt a Kezdő típusú paraméter változót amiből ez az ablak el lett indítva.
        /// </summary>
        private Kezdo parent;
        /// <summary>
        /// A megjelenítőt (Label) elemeket tartalmazó lista változó.
        /// </summary>
        private List<Label> ElementListDisplay;
        /// <summary>
        /// Visszafele radix rendezésnél használt lista megjelenítőinek listája.
        /// </summary>
        private List<Label> RadixBackwardsListBDisplay;
        /// <summary>
        /// Felhasználói input mező lista
        /// </summary>
        private List<NumericUpDown> UserInput;
        /// <summary>
        /// Listaelemeket tartalmazó változó.
        /// </summary>
        private List<string> ElementList;
        /// <summary>
        /// Absztrakt rendező osztály
        /// </summary>
        private RadixSorter radixSorter;
        /// <summary>
        /// Lista annak a labeleknek, aminek meg kell változtatni a színét
        /// </summary>
        private List<Triple<Color, int, int>> toModify;
        /// <summary>
        /// Melyik listán van lent a nyíl és mellette felhasználói információ a nyíl index értékéből.
        /// </summary>
        private Pair<int, int> arrowPos;
        /// <summary>
        /// Egy olyan adajel, ami arról informálja a rendezőt, hogy majd ki kell cserélni.
        /// </summary>
        private bool willSwap;
        /// <summary>
        /// Egy adajel, ami arról informálja a rendezőt, hogy vége van már egy körnek.
        /// </summary>
        private bool roundEnd;
        /// <summary>
        /// Row numbers of the two rows in play. They hold the swap pair from LinesSwapped, the
        /// tinted up and down rows in forward mode, or the source row (ind1, in the other grid) and
        /// target row (ind2) from ElementAdded. NextStep reads them on the following click, so they
        /// must keep their values between clicks.
        /// </summary>
        private int ind1, ind2;
        /// <summary>
        /// Count of rows in the zero bucket. Restart sets it to the row count and BucketCleared
        /// sets it from BucketBorder; rows before it get bucket0Color and the rest get
        /// bucket1Color.
        /// </summary>
        private int borderInd;

        // Menü alatti vonal
        private Label inputNum_help; 
        private Label inputLength_help; 
        private Label Up_ind_label_help; 
        private Label Up_ind_label; 
        private Label Down_ind_label_help; 
        private Label Down_ind_label; 
        private Label Round_label_help; 
        private Label Round_label;
        private Label UserControl_help; 
        private Label TimerControl_help;
        private Label TimerTick_help;
        private Label TimerTick_value_help;
        private Button timedStart_button; 
        /// <summary>
        /// The Visible flags of the two red X buttons also act as run state. NextStep_button_Click
        /// treats a hidden UserControlStop_button as the first click of a run, and each start
        /// handler shows its own X only while the other one is hidden.
        /// </summary>
        private Button UserControlStop_button; 
        private Button TimerControlStop_button;
        /// <summary>
        /// inputNum is limited to 2..16 rows, inputLength to 1..8 bits and timerValue to 1..10
        /// tenths of a second; the constructor sets these limits.
        /// </summary>
        private NumericUpDown inputNum;
        private NumericUpDown inputLength;
        private TrackBar timerValue;

        // Később fontos
        private Bitmap bitmap;
        /// <summary>
        /// Plain colour of all cells, and the colour that forward mode queues in toModify for
        /// restoring its tinted rows.
        /// </summary>
        private Color backColor;
        /// <summary>
        /// color1 marks the upper or source row of the current step and color2 the lower or target
        /// row.
        /// </summary>
        private Color color1,color2;
        /// <summary>
        /// Arrows are erased by drawing over them in this colour, so erasing only hides an arrow
        /// where the bitmap under it has this colour.
        /// </summary>
        private Color formBackColor;
        /// <summary>
        /// Backgrounds for rows in the zero bucket (bucket0Color) and in the one bucket
        /// (bucket1Color) after BucketCleared.
        /// </summary>
        private Color bucket0Color, bucket1Color;
        /// <summary>
        /// A Windows Forms timer, so timer_Tick runs on the UI thread and can touch the controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private Button UserInput_button;

        /// <summary>
        /// components is only ever null in this class, so here only base.Dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the form size, title and the two close handlers; every other control is built
        /// in code in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Radix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 442);
            this.Name = "Radix";
            this.Text = "Radix rendezések";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Radix_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Radix_FormClosing);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Never assigned anywhere in the class, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order of the steps below matters. The bitmap, the lists, both NumericUpDowns and the
        /// three indicator labels must exist before SelectedIndex = 0 fires Restart, because
        /// Restart reads and writes all of them. Layout comes last, since SetSize reads the final
        /// label positions.
        /// </summary>
        public Radix(Kezdo parent_)
        {
            this.parent = parent_;
            // Set back to false in Radix_FormClosed when this window closes.
            this.parent.Demonstrating = true;
            this.InitializeComponent();

            this.formBackColor = Color.LightGray;
            this.bucket0Color = Color.FromArgb(255, 255, 140);
            this.bucket1Color = Color.FromArgb(153, 153, 255);
            // Gives DrawAndDelArrow a canvas before the first Restart; SetSize replaces it later
            // once the real size is known.
            this.parent.InitializeBitmap(ref this.bitmap, this);
            this.Paint += new PaintEventHandler(this.formPaint);

            // Globális változók inicializálása
            this.ElementListDisplay = new List<Label>();
            // Must be created before GenerateList and GenerateLabels fill them.
            this.ElementList = new List<string>();
            this.UserInput = new List<NumericUpDown>();
            this.RadixBackwardsListBDisplay = new List<Label>();
            this.toModify = new List<Triple<Color, int, int>>();
            this.backColor = Color.Beige;
            this.color1 = Color.FromArgb(100, 230, 120);
            this.color2 = Color.FromArgb(220, 120, 100);
            // Created here with starting values 7 and 4 because GenerateList and GenerateLabels
            // read them. Their ValueChanged handlers are attached only much later, so these
            // assignments do not resize any grid.
            this.inputNum = new NumericUpDown();
            this.inputNum.Value = 7;
            this.inputLength = new NumericUpDown();
            this.inputLength.Value = 4;
            // Created early but placed further down, because the Restart fired by SelectedIndex =
            // 0 clears their Text before their layout code runs.
            this.Up_ind_label = new Label();
            this.Down_ind_label = new Label();
            this.Round_label = new Label();

            // Lista generálása véletlenszerűen, állapot változók inicializálása
            this.GenerateList();
            // Needs the rows from GenerateList, and builds the label and spinner grids that the
            // later Restart fills.
            this.GenerateLabels();

            /////////////////////////////////////////////
            // Menü definiálása

            // Comboboxhoz tartozó lista feltöltése és inicializálása
            this.whichRadix = new ComboBox();
            // DropDownList stops typed text, so SelectedIndex can only be -1, 0 or 1.
            this.whichRadix.DropDownStyle = ComboBoxStyle.DropDownList;
            this.whichRadix.Location = new Point(25, 30);
            this.whichRadix.Size = new Size(105, 25);
            this.whichRadix.Items.Add("Radix előre");
            this.whichRadix.Items.Add("Radix visszafele");
            this.whichRadix.SelectedIndexChanged += new EventHandler(whichRadix_SelectedIndexChanged);
            // The handler is attached first, so this assignment fires it and Restart creates the
            // first sorter; without it radixSorter would stay null until the user picked an item.
            this.whichRadix.SelectedIndex = 0;
            this.Controls.Add(whichRadix);

            // Input megadása gomb és a hozzá tartozó függvény definiálása és elhelyezése
            this.UserInput_button = new Button();
            this.UserInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            this.UserInput_button.Text = "Input megadása";
            // Each menu control is placed relative to the one above, so moving the combo box moves
            // the whole column with it.
            this.UserInput_button.Location = new Point(whichRadix.Location.X, whichRadix.Location.Y + whichRadix.Size.Height + 15);
            this.UserInput_button.AutoSize = false;
            this.UserInput_button.Size = new Size(105, 23);
            this.UserInput_button.Click += new EventHandler(UserInput_button_Click);
            this.Controls.Add(UserInput_button);

            // Random input generálás gomb és a hozzá tartozó függvény definiálása és elhelyezése
            this.RandomInput_button = new Button();
            this.RandomInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            this.RandomInput_button.Text = "Véletlen input";
            this.RandomInput_button.Location = new Point(UserInput_button.Location.X, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            this.RandomInput_button.AutoSize = false;
            this.RandomInput_button.Size = UserInput_button.Size;
            this.RandomInput_button.Click += new EventHandler(RandomInput_button_Click);
            this.Controls.Add(RandomInput_button);

            // Input szám számának felhasználóbarát módosítása
            this.inputNum_help = new Label();
            this.inputNum_help.Location = new Point(RandomInput_button.Location.X, RandomInput_button.Location.Y + RandomInput_button.Size.Height + 20);
            this.inputNum_help.AutoSize = false;
            this.inputNum_help.Size = new Size(75, 20);
            this.inputNum_help.TextAlign = ContentAlignment.MiddleLeft;
            this.inputNum_help.BackColor = Color.Transparent;
            this.inputNum_help.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            this.inputNum_help.Text = "Input szám:";
            this.Controls.Add(inputNum_help);
            this.inputNum.Location = new Point(inputNum_help.Location.X + inputNum_help.Size.Width + 3, inputNum_help.Location.Y);
            this.inputNum.AutoSize = false;
            this.inputNum.Size = new Size(50, 25);
            // At least two rows are needed, because inputNum_ValueChanged reads UserInput[len],
            // the first spinner of row 1, to get the row spacing.
            this.inputNum.Minimum = 2;
            this.inputNum.Maximum = 16;
            this.Controls.Add(inputNum);
            // Attached after Minimum and Maximum are set, so adjusting the limits cannot trigger a
            // grid rebuild during construction.
            this.inputNum.ValueChanged += new EventHandler(inputNum_ValueChanged);

            // Input hossza számának felhasználóbarát módosítása
            this.inputLength_help = new Label();
            this.inputLength_help.Location = new Point(inputNum_help.Location.X, inputNum_help.Location.Y + inputNum_help.Size.Height + 5);
            this.inputLength_help.AutoSize = false;
            this.inputLength_help.Size = new Size(75, 20);
            this.inputLength_help.TextAlign = ContentAlignment.MiddleLeft;
            this.inputLength_help.BackColor = Color.Transparent;
            this.inputLength_help.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            this.inputLength_help.Text = "Bitek száma:";
            this.Controls.Add(inputLength_help);
            this.inputLength.Location = new Point(inputLength_help.Location.X + inputLength_help.Size.Width + 3, inputLength_help.Location.Y);
            this.inputLength.AutoSize = false;
            this.inputLength.Size = new Size(50, 25);
            // Eight bits is the widest row; inputLength_ValueChanged grows the form by 80 px for
            // each added column when the grid would no longer fit.
            this.inputLength.Minimum = 1;
            this.inputLength.Maximum = 8;
            this.Controls.Add(inputLength);
            this.inputLength.ValueChanged += new EventHandler(inputLength_ValueChanged);

            // userControl szöveg beállítása
            this.UserControl_help = new Label();
            this.UserControl_help.Location = new Point(inputLength_help.Location.X, inputLength_help.Location.Y + inputLength_help.Size.Height + 20);
            this.UserControl_help.AutoSize = false;
            this.UserControl_help.Size = new Size(170, 30);
            this.UserControl_help.TextAlign = ContentAlignment.MiddleLeft;
            this.UserControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9.0F, FontStyle.Bold);
            this.UserControl_help.Text = "Kézi vezérlésű lejátszás";
            this.UserControl_help.BackColor = Color.Transparent;
            this.Controls.Add(UserControl_help);

            // userControl nextstep gomb
            this.NextStep_button = new Button();
            this.NextStep_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            this.NextStep_button.Text = "Indítás";
            this.NextStep_button.Location = new Point(UserControl_help.Location.X + 30, UserControl_help.Location.Y + UserControl_help.Size.Height + 3);
            this.NextStep_button.AutoSize = false;
            this.NextStep_button.Size = UserInput_button.Size;
            this.NextStep_button.Click += new EventHandler(NextStep_button_Click);
            this.Controls.Add(NextStep_button);

            // userControl stop gomb
            this.UserControlStop_button = new Button();
            this.UserControlStop_button.Location = new Point(NextStep_button.Location.X + NextStep_button.Size.Width + 5, NextStep_button.Location.Y);
            this.UserControlStop_button.AutoSize = false;
            this.UserControlStop_button.Size = new Size(20, 23);
            this.UserControlStop_button.Font = new Font(UserControlStop_button.Font.FontFamily, 9.0F, FontStyle.Regular);
            this.UserControlStop_button.Text = "X";
            this.UserControlStop_button.BackColor = Color.Red;
            // Hidden until a manual run starts; its visibility marks that run as active.
            this.UserControlStop_button.Visible = false;
            this.Controls.Add(UserControlStop_button);
            this.UserControlStop_button.Click += new EventHandler(UserControlStop_button_Click);

            // timerControl szöveg beállítása
            this.TimerControl_help = new Label();
            this.TimerControl_help.Location = new Point(UserControl_help.Location.X, NextStep_button.Location.Y + NextStep_button.Size.Height + 15);
            this.TimerControl_help.AutoSize = false;
            this.TimerControl_help.Size = new Size(170, 30);
            this.TimerControl_help.TextAlign = ContentAlignment.MiddleLeft;
            this.TimerControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9.0F, FontStyle.Bold);
            this.TimerControl_help.Text = "Időzített lejátszás";
            this.TimerControl_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerControl_help);

            // TimerControl timerValue-ja
            this.timerValue = new TrackBar();
            this.timerValue.Location = new Point(TimerControl_help.Location.X + 5, TimerControl_help.Location.Y + TimerControl_help.Size.Height + 3);
            this.timerValue.AutoSize = false;
            this.timerValue.Size = new Size(90, 25);
            // Steps of 1..10 become timer intervals of 100..1000 ms in timerValue_ValueChanged.
            this.timerValue.Maximum = 10;
            this.timerValue.Minimum = 1;
            this.timerValue.BackColor = Color.LightGray;
            this.timerValue.Text = "Időzített lejátszás";
            this.Controls.Add(timerValue);
            this.timerValue.ValueChanged += new EventHandler(timerValue_ValueChanged);

            // Idő segítő szöveg mező
            this.TimerTick_help = new Label();
            this.TimerTick_help.Location = new Point(timerValue.Location.X + timerValue.Size.Width + 3, timerValue.Location.Y - 2);
            this.TimerTick_help.AutoSize = false;
            this.TimerTick_help.Size = new Size(45, 20);
            this.TimerTick_help.TextAlign = ContentAlignment.MiddleLeft;
            this.TimerTick_help.Font = new Font(UserControl_help.Font.FontFamily, 7.0F, FontStyle.Regular);
            this.TimerTick_help.Text = "Időköz:";
            this.TimerTick_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerTick_help);

            // Idő érték mező
            this.TimerTick_value_help = new Label();
            this.TimerTick_value_help.Location = new Point(TimerTick_help.Location.X + TimerTick_help.Size.Width, TimerTick_help.Location.Y + 3);
            this.TimerTick_value_help.AutoSize = false;
            this.TimerTick_value_help.Size = new Size(25, 15);
            this.TimerTick_value_help.TextAlign = ContentAlignment.MiddleLeft;
            this.TimerTick_value_help.Font = new Font(UserControl_help.Font.FontFamily, 7.0F, FontStyle.Italic);
            this.TimerTick_value_help.BorderStyle = BorderStyle.FixedSingle;
            this.TimerTick_value_help.BackColor = Color.Transparent;
            // Matches the starting track value of 1, which is 1 / 10 seconds.
            this.TimerTick_value_help.Text = "0.1";
            this.Controls.Add(TimerTick_value_help);

            this.timer = new System.Windows.Forms.Timer();
            // The tick handler is attached once here; starting and stopping the timer only calls
            // Start and Stop.
            this.timer.Tick += new EventHandler(timer_Tick);

            // timedStart_button_Click sets the interval again right before starting, so the timer
            // follows the track bar even if this assignment raises no ValueChanged.
            this.timerValue.Value = 1;

            // TimerControl timer start gombja
            this.timedStart_button = new Button();
            this.timedStart_button.Location = new Point(NextStep_button.Location.X, timerValue.Location.Y + timerValue.Size.Height + 3);
            this.timedStart_button.AutoSize = false;
            this.timedStart_button.Size = new Size(100, 23);
            this.timedStart_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            this.timedStart_button.Text = "Indítás";
            this.Controls.Add(timedStart_button);
            this.timedStart_button.Click += new EventHandler(timedStart_button_Click);

            // TimerControl timer stop gombja
            this.TimerControlStop_button = new Button();
            this.TimerControlStop_button.Location = new Point(timedStart_button.Location.X + timedStart_button.Size.Width + 5, timedStart_button.Location.Y);
            this.TimerControlStop_button.AutoSize = false;
            this.TimerControlStop_button.Size = new Size(20, 23);
            this.TimerControlStop_button.Font = new Font(TimerControlStop_button.Font.FontFamily, 9.0F, FontStyle.Regular);
            this.TimerControlStop_button.Text = "X";
            this.TimerControlStop_button.BackColor = Color.Red;
            this.TimerControlStop_button.Visible = false;
            this.Controls.Add(TimerControlStop_button);
            this.TimerControlStop_button.Click += new EventHandler(TimerControlStop_button_Click);

            // Indexelő szövegek beállítása 
            // Felső index option
            this.Up_ind_label_help = new Label();
            // Extra 40 px gap separates the index display from the timer group above it.
            this.Up_ind_label_help.Location = new Point(timerValue.Location.X, timedStart_button.Location.Y + timedStart_button.Size.Height + 40);
            this.Up_ind_label_help.AutoSize = false;
            this.Up_ind_label_help.Size = new Size(75, 20);
            this.Up_ind_label_help.Font = new Font(Up_ind_label_help.Font.FontFamily, 8.0F, FontStyle.Bold);
            this.Up_ind_label_help.Text = "Felső index:";
            this.Up_ind_label_help.BackColor = Color.Transparent;
            this.Controls.Add(Up_ind_label_help);
            // Felső index szám
            this.Up_ind_label.Location = new Point(Up_ind_label_help.Location.X + Up_ind_label_help.Size.Width + 3, Up_ind_label_help.Location.Y);
            // ind1 is still 0 here in forward mode, since Restart does not set it, so the box
            // shows 1.
            this.Up_ind_label.Text = (ind1 + 1).ToString();
            this.Up_ind_label.AutoSize = false;
            this.Up_ind_label.Size = new Size(23, 18);
            this.Up_ind_label.TextAlign = ContentAlignment.MiddleCenter;
            this.Up_ind_label.BorderStyle = BorderStyle.FixedSingle;
            this.Up_ind_label.BackColor = Color.Transparent;
            this.Controls.Add(Up_ind_label);


            // Alsó index option
            this.Down_ind_label_help = new Label();
            this.Down_ind_label_help.Location = new Point(Up_ind_label_help.Location.X, Up_ind_label_help.Location.Y + Up_ind_label_help.Size.Height + 5);
            this.Down_ind_label_help.AutoSize = false;
            this.Down_ind_label_help.Size = new Size(75, 20);
            this.Down_ind_label_help.Font = new Font(Down_ind_label_help.Font.FontFamily, 8.0F, FontStyle.Bold);
            this.Down_ind_label_help.Text = "Alsó index:";
            this.Down_ind_label_help.BackColor = Color.Transparent;
            this.Controls.Add(Down_ind_label_help);
            // Alsó index szám
            this.Down_ind_label.Location = new Point(Down_ind_label_help.Location.X + Down_ind_label_help.Size.Width + 3, Down_ind_label_help.Location.Y);
            this.Down_ind_label.Text = (ind2 + 1).ToString();
            this.Down_ind_label.AutoSize = false;
            this.Down_ind_label.Size = new Size(23, 18);
            this.Down_ind_label.TextAlign = ContentAlignment.MiddleCenter;
            this.Down_ind_label.BorderStyle = BorderStyle.FixedSingle;
            this.Down_ind_label.BackColor = Color.Transparent;
            this.Controls.Add(Down_ind_label);

            // Menetszám option
            this.Round_label_help = new Label();
            this.Round_label_help.Location = new Point(Down_ind_label_help.Location.X, Down_ind_label_help.Location.Y + Down_ind_label_help.Size.Height + 5);
            this.Round_label_help.AutoSize = false;
            this.Round_label_help.Size = new Size(75, 20);
            this.Round_label_help.Font = new Font(Round_label_help.Font.FontFamily, 8.0F, FontStyle.Bold);
            this.Round_label_help.Text = "Menetszám:";
            this.Round_label_help.BackColor = Color.Transparent;
            this.Controls.Add(Round_label_help);
            // Menetszám szám
            this.Round_label.Location = new Point(Round_label_help.Location.X + Round_label_help.Size.Width + 3, Round_label_help.Location.Y);
            // The round counter starts at 0 before any step.
            this.Round_label.Text = (0).ToString();
            this.Round_label.AutoSize = false;
            this.Round_label.Size = new Size(23, 18);
            this.Round_label.TextAlign = ContentAlignment.MiddleCenter;
            this.Round_label.BorderStyle = BorderStyle.FixedSingle;
            this.Round_label.BackColor = Color.Transparent;
            this.Controls.Add(Round_label);

            // SetSize runs after every control is placed because it reads Round_label's position.
            // It rebuilds the bitmap, which is why the arrow and the menu lines are drawn after
            // it.
            this.SetSize();
            // Draws the arrow again over column 0 on the new bitmap, since the arrow Restart drew
            // went onto the replaced one.
            this.DrawAndDelArrow(1, 0);
            this.DrawMenuLine();
            this.Refresh();
        }

        /// <summary>
        /// Elkészíti a listát amivel a rendezés működik
        /// </summary>
        private void GenerateList()
        {
            // Reuses the same list object, so the sorter and the other handlers keep working on
            // the same reference.
            this.ElementList.Clear();

            // Seeded with the current millisecond, a value from 0 to 999.
            Random rnd = new System.Random(DateTime.Now.Millisecond);
            for (int i = 0; i < this.inputNum.Value; i++)
            {
                // Each row starts empty and gets inputLength characters '0' or '1'; with 4 bits a
                // row reads like "0110".
                this.ElementList.Add("");
                for (int j = 0; j < this.inputLength.Value; j++)
                    this.ElementList[i] += rnd.Next(2).ToString();
            }

            // Clears pending swap and round-end work so the next NextStep starts with a scan step.
            this.willSwap = false;
            this.roundEnd = false;
            // -1 as the second value means no arrow is drawn yet, so DrawAndDelArrow skips the
            // erase step. A new input keeps the position of the arrow on screen, so it is erased.
            if (this.arrowPos == null)
                this.arrowPos = new Pair<int,int>(1,-1);
        }

        /// <summary>
        /// Elhelyezi a listaelemeket megjelenítő és a rendezésre használt label - ket.
        /// </summary>
        private void GenerateLabels()
        {
            // j is the top edge and k the left edge of the first grid. Rows are 35 px apart and
            // columns 40 px apart, and cells are 30x30, so gaps are 5 px down and 10 px across.
            int j = 50;
            int k = 250;
            int len = Convert.ToInt32(this.inputLength.Value);

            // Built only on the first call; later row and column changes are made step by step by
            // the two ValueChanged handlers.
            if (this.ElementListDisplay.Count == 0)
            {
                for (int i = 0; i < this.inputNum.Value; i++)
                {
                    for (int l = 0; l < this.inputLength.Value; l++)
                    {
                        // ElementListDisplay - be helyezése
                        this.ElementListDisplay.Add(new Label());
                        // Flat row-major index: with 4 bits, row 2 column 1 is label 9, placed at
                        // (250 + 40, 50 + 70) = (290, 120).
                        this.ElementListDisplay[i * len + l].Location = new Point(k + l * 40, j + i * 35);
                        this.ElementListDisplay[i * len + l].Font = new Font(this.ElementListDisplay[i * len + l].Font.FontFamily, 10F, FontStyle.Regular);
                        this.ElementListDisplay[i * len + l].TextAlign = ContentAlignment.MiddleCenter;
                        this.ElementListDisplay[i * len + l].Text = this.ElementList[i][l].ToString();
                        this.ElementListDisplay[i * len + l].Size = new Size(30, 30);
                        this.ElementListDisplay[i * len + l].BorderStyle = BorderStyle.FixedSingle;
                        this.ElementListDisplay[i * len + l].BackColor = this.backColor;
                        this.Controls.Add(ElementListDisplay[i * len + l]);

                        // UserInput - ba helyezése
                        this.UserInput.Add(new NumericUpDown());
                        this.UserInput[i * len + l].Location = new Point(k + l * 40, j + i * 35);
                        this.UserInput[i * len + l].AutoSize = false;
                        this.UserInput[i * len + l].Size = this.ElementListDisplay[i * len + l].Size;
                        this.UserInput[i * len + l].Minimum = 0;
                        this.UserInput[i * len + l].Maximum = 1;
                        this.UserInput[i * len + l].Value = Convert.ToDecimal(this.ElementList[i][l].ToString());
                        this.UserInput[i * len + l].Visible = false;
                        this.Controls.Add(UserInput[i * len + l]);
                    }
                }
            }

            // RadixBackwardsLisatBDisplay - be helyezése
            k = this.ElementListDisplay[this.ElementListDisplay.Count - 1].Location.X + this.ElementListDisplay[this.ElementListDisplay.Count - 1].Size.Width + 30;
            // Same row-major layout and size as the first grid. The cells are hidden and empty
            // until Restart shows them in backward mode.
            if (this.RadixBackwardsListBDisplay.Count == 0)
            {
                for (int i = 0; i < this.inputNum.Value; i++)
                {
                    for (int l = 0; l < this.inputLength.Value; l++)
                    {
                        this.RadixBackwardsListBDisplay.Add(new Label());
                        this.RadixBackwardsListBDisplay[i * len + l].Location = new Point(k + l * 40, j + i * 35);
                        this.RadixBackwardsListBDisplay[i * len + l].Text = "";
                        this.RadixBackwardsListBDisplay[i * len + l].Font = this.ElementListDisplay[i * len + l].Font;
                        this.RadixBackwardsListBDisplay[i * len + l].TextAlign = ContentAlignment.MiddleCenter;
                        this.RadixBackwardsListBDisplay[i * len + l].Size = this.ElementListDisplay[i * len + l].Size;
                        this.RadixBackwardsListBDisplay[i * len + l].BackColor = this.backColor;
                        this.RadixBackwardsListBDisplay[i * len + l].BorderStyle = BorderStyle.FixedSingle;
                        this.Controls.Add(this.RadixBackwardsListBDisplay[i * len + l]);
                        this.RadixBackwardsListBDisplay[i * len + l].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Beállítja a Form méreteit 
        /// </summary>
        private void SetSize()
        {
            // Right edge of the second grid plus a 30 px margin. With 4 bits its last cell's X is
            // 550, so the width is 550 + 30 + 30 = 610.
            int width = this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Location.X +
                this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Size.Width + 30;

            // Bottom of the grids plus 80 px. With 7 rows the last Y is 50 + 6 * 35 = 260, so the
            // height is 370, unless the menu column ends lower.
            int height = this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Location.Y +
                this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Size.Height + 80;

            if (this.Round_label.Location.Y + this.Round_label.Size.Height + 80 > height)
                height = this.Round_label.Location.Y + this.Round_label.Size.Height + 80;

            // Setting all three to one size locks the window against resizing by the user.
            this.MaximumSize = this.MinimumSize = this.Size = new Size(width, height);
            // Replaces the bitmap at the new size; callers redraw the menu lines and the arrow
            // afterwards.
            this.parent.InitializeBitmap(ref this.bitmap, this);
        }

        /// <summary>
        /// Kirajzoltatja a szétválasztó vonalat a menü és a rendező rész között.
        /// </summary>
        private void DrawMenuLine()
        {
            // Draws into the bitmap, not the screen; the lines become visible at the next Refresh
            // through formPaint.
            Graphics graphics = Graphics.FromImage(this.bitmap);
            Pen pen = new Pen(Color.FromArgb(140, 130, 150));

            // Vertical line to the right of the menu buttons: 25 + 105 + 70 = 200 px with the
            // constructor's layout.
            int x1 = this.RandomInput_button.Location.X + this.RandomInput_button.Size.Width + 70;

            int y1 = this.inputLength.Location.Y + this.inputLength.Size.Height + 10;
            // Each menu group gets an L shape: a vertical segment at x1 beside the group and a
            // horizontal one from x1 back to x = 30 just below it.
            graphics.DrawLine(pen, x1, 40, x1, y1);// Input rendezés
            graphics.DrawLine(pen, x1, y1, 30, y1);

            int y2 = this.UserControl_help.Location.Y + this.UserControl_help.Size.Height; // UserControl rendezés
            graphics.DrawLine(pen, x1, y2, x1, this.NextStep_button.Location.Y + this.NextStep_button.Size.Height + 10);
            y2 = this.NextStep_button.Location.Y + this.NextStep_button.Size.Height + 10;
            graphics.DrawLine(pen, x1, y2, 30, y2);

            int y3 = this.TimerControl_help.Location.Y + this.TimerControl_help.Size.Height; // TimerControl rendezés
            graphics.DrawLine(pen, x1, y3, x1, this.timedStart_button.Location.Y + this.timedStart_button.Size.Height + 10);
            y3 = this.timedStart_button.Location.Y + this.timedStart_button.Size.Height + 10;
            graphics.DrawLine(pen, x1, y3, 30, y3);

            int y4 = this.Up_ind_label.Location.Y + this.Up_ind_label.Size.Height - 10; // Indexelő rendezés
            graphics.DrawLine(pen, x1, y4, x1, this.Round_label.Location.Y + this.Round_label.Size.Height + 10);
            y4 = this.Round_label.Location.Y + this.Round_label.Size.Height + 10;
            graphics.DrawLine(pen, x1, y4, 30, y4);

            // Pen and Graphics are disposed here because they are created on every call.
            pen.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Input mennyiség értékének megváltoztatása esetén meghívja frissítő függvényeket.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void inputNum_ValueChanged(object sender, EventArgs e)
        {
            // A typed count can differ by more than one row, so the grid goes there one row at a
            // time.
            if (Math.Abs(this.inputNum.Value - this.ElementList.Count) > 1)
            {
                // The two assignments each raise ValueChanged again, so the handler recurses.
                // Typing 10 with 7 rows sets 8 (adds a row), then 10, whose call sets 9 (adds a
                // row) and then 10 (adds the last row).
                decimal target = this.inputNum.Value;
                this.inputNum.Value = this.ElementList.Count + Math.Sign(target - this.ElementList.Count);
                this.inputNum.Value = target;
                return;
            }
            // Növelés
            if (this.inputNum.Value > this.ElementList.Count)
            {
                // Draws the new row's bits with a fresh generator seeded from the current
                // millisecond.
                Random rnd = new Random(DateTime.Now.Millisecond);
                string newRow = "";
                for (int i = 0;i< this.inputLength.Value;i++ )
                    newRow += rnd.Next(2).ToString();

                this.ElementList.Add(newRow);
                
                for (int i = 0; i < this.inputLength.Value; i++)
                {
                    // ElementListDisplay - be helyezése
                    Label lab = this.ElementListDisplay[this.ElementListDisplay.Count - Convert.ToInt32(this.inputLength.Value)];
                    this.ElementListDisplay.Add(new Label());
                    // Placed height + 5 = 35 px below, the same row pitch GenerateLabels uses.
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].Location = new Point(lab.Location.X, lab.Location.Y + lab.Size.Height + 5);
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].Font = lab.Font;
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].TextAlign = lab.TextAlign;
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].Text = this.ElementList[this.ElementList.Count - 1][i].ToString();
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].AutoSize = false;
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].Size = lab.Size;
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].BorderStyle = lab.BorderStyle;
                    this.ElementListDisplay[this.ElementListDisplay.Count - 1].BackColor = this.backColor;
                    this.Controls.Add(ElementListDisplay[this.ElementListDisplay.Count - 1]);

                    // UserInput - ba helyezése
                    NumericUpDown nud = this.UserInput[this.UserInput.Count - Convert.ToInt32(this.inputLength.Value)];
                    this.UserInput.Add(new NumericUpDown());
                    // The row pitch is measured as the distance from spinner 0 to spinner len, the
                    // first of row 1; the two-row minimum keeps that spinner in range.
                    int move = this.UserInput[Convert.ToInt32(this.inputLength.Value)].Location.Y - this.UserInput[0].Location.Y;
                    this.UserInput[this.UserInput.Count - 1].Location = new Point(nud.Location.X, nud.Location.Y + move);
                    this.UserInput[this.UserInput.Count - 1].AutoSize = false;
                    this.UserInput[this.UserInput.Count - 1].Size = nud.Size;
                    this.UserInput[this.UserInput.Count - 1].Minimum = nud.Minimum;
                    this.UserInput[this.UserInput.Count - 1].Maximum = nud.Maximum;
                    // Takes its value from the label just written, so the spinner and the label
                    // start out equal.
                    this.UserInput[this.UserInput.Count - 1].Value = Convert.ToDecimal(this.ElementListDisplay[this.ElementListDisplay.Count - 1].Text);
                    this.UserInput[this.UserInput.Count - 1].Visible = false;
                    this.Controls.Add(UserInput[this.UserInput.Count - 1]);

                    // RadixBackwardsListBDisplay - be helyezése
                    lab = this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - Convert.ToInt32(this.inputLength.Value)];
                    this.RadixBackwardsListBDisplay.Add(new Label());
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Location = new Point(lab.Location.X, lab.Location.Y + lab.Size.Height + 5);
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Font = lab.Font;
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].TextAlign = lab.TextAlign;
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].AutoSize = false;
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Size = lab.Size;
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].BorderStyle = lab.BorderStyle;
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].BackColor = this.backColor;
                    this.Controls.Add(RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1]);
                    // The new second-grid cell copies the visibility of the cell above it, so in
                    // forward mode the new row stays hidden too.
                    if (!lab.Visible)
                        RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Visible = false;
                }

                // The taller grid may need a taller window; SetSize also rebuilds the bitmap.
                this.SetSize();
            }
            // csökkentés
            else
            {
                // Drops the last row string, then removes the last len controls from each grid,
                // disposing them so they leave the form's Controls.
                this.ElementList.RemoveAt(this.ElementList.Count - 1);
                int labelCount = this.ElementListDisplay.Count;
                // Runs from the end down len times. With 4 bits and 28 labels it removes indices
                // 27, 26, 25 and 24.
                for (int i = labelCount - 1; i > labelCount - 1 - Convert.ToInt32(this.inputLength.Value); i--)
                {
                    this.ElementListDisplay[i].Dispose();
                    this.ElementListDisplay.RemoveAt(i);
                    this.UserInput[i].Dispose();
                    this.UserInput.RemoveAt(i);
                    this.RadixBackwardsListBDisplay[i].Dispose();
                    this.RadixBackwardsListBDisplay.RemoveAt(i);
                }
                this.SetSize();
            }

            // The bitmap may have been rebuilt, so the menu lines are drawn again.
            this.DrawMenuLine();
            // Any run in progress is reset; the new sorter is built from the resized ElementList.
            this.Restart();
        }

        /// <summary>
        /// Input hossz értékének megváltoztatása esetén meghívja frissítő függvényeket.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void inputLength_ValueChanged(object sender, EventArgs e)
        {
            // Likewise one column at a time.
            if (Math.Abs(this.inputLength.Value - this.ElementList[0].Length) > 1)
            {
                // Typing 6 with 4 bits sets 5 first, and the nested call then sets 6, so each
                // nested call adds exactly one column.
                decimal target = this.inputLength.Value;
                this.inputLength.Value = this.ElementList[0].Length + Math.Sign(target - this.ElementList[0].Length);
                this.inputLength.Value = target;
                return;
            }
            // Növelés
            if (this.inputLength.Value > this.ElementList[0].Length)
            {
                // One generator for all rows, so each row draws its own new bit.
                Random rnd = new Random(DateTime.Now.Millisecond);
                for (int i = 0; i < this.ElementList.Count; i++)
                {
                    this.ElementList[i] += rnd.Next(2).ToString();
                    // Index of row i's new last cell, counted with the new width. Rows before i
                    // already got their extra cell, so earlier inserts have shifted the list to
                    // match. Going from 2 to 3 bits gives 2 for row 0 and 5 for row 1.
                    int ind = i * Convert.ToInt32(this.inputLength.Value) + Convert.ToInt32(this.inputLength.Value) - 1;

                    // ElementListDisplay - be helyezése
                    Label lab = this.ElementListDisplay[ind - 1];
                    this.ElementListDisplay.Insert(ind, new Label());
                    // Placed width + 10 = 40 px right of the old last cell, keeping the column
                    // pitch.
                    this.ElementListDisplay[ind].Location = new Point(lab.Location.X + lab.Size.Width + 10, lab.Location.Y);
                    this.ElementListDisplay[ind].Font = lab.Font;
                    this.ElementListDisplay[ind].TextAlign = lab.TextAlign;
                    this.ElementListDisplay[ind].Text = this.ElementList[i][Convert.ToInt32(this.inputLength.Value) - 1].ToString();
                    this.ElementListDisplay[ind].AutoSize = false;
                    this.ElementListDisplay[ind].Size = lab.Size;
                    this.ElementListDisplay[ind].BorderStyle = lab.BorderStyle;
                    this.ElementListDisplay[ind].BackColor = this.backColor;
                    this.Controls.Add(ElementListDisplay[ind]);

                    // UserInput - ba helyezése
                    NumericUpDown nud = this.UserInput[ind-1];
                    this.UserInput.Insert(ind, new NumericUpDown());
                    // The label's X is used so the spinner lines up with the new label; its Y
                    // comes from the spinner to its left.
                    this.UserInput[ind].Location = new Point(lab.Location.X + lab.Size.Width + 10, nud.Location.Y);
                    this.UserInput[ind].AutoSize = false;
                    this.UserInput[ind].Size = nud.Size;
                    this.UserInput[ind].Minimum = nud.Minimum;
                    this.UserInput[ind].Maximum = nud.Maximum;
                    this.UserInput[ind].Value = Convert.ToDecimal(this.ElementListDisplay[ind].Text);
                    this.UserInput[ind].Visible = false;
                    this.Controls.Add(UserInput[ind]);

                    // RadixBackwardsListBDisplay - be helyezése
                    lab = this.RadixBackwardsListBDisplay[ind - 1];
                    this.RadixBackwardsListBDisplay.Insert(ind, new Label());
                    this.RadixBackwardsListBDisplay[ind].Location = new Point(lab.Location.X + lab.Size.Width + 10, lab.Location.Y);
                    this.RadixBackwardsListBDisplay[ind].Font = lab.Font;
                    this.RadixBackwardsListBDisplay[ind].TextAlign = lab.TextAlign;
                    this.RadixBackwardsListBDisplay[ind].AutoSize = false;
                    this.RadixBackwardsListBDisplay[ind].Size = lab.Size;
                    this.RadixBackwardsListBDisplay[ind].BorderStyle = lab.BorderStyle;
                    this.RadixBackwardsListBDisplay[ind].BackColor = this.backColor;
                    this.Controls.Add(RadixBackwardsListBDisplay[ind]);
                    // The new second-grid cell takes the visibility of its left neighbour,
                    // matching the current mode.
                    if (!lab.Visible)
                        RadixBackwardsListBDisplay[ind].Visible = false;
                }

                // Moves every second-grid cell, including the ones just added, 40 px right to make
                // room for the wider first grid.
                for (int i = 0; i < this.RadixBackwardsListBDisplay.Count; i++)
                {
                    Label lab = this.RadixBackwardsListBDisplay[i];
                    lab.Location = new Point(this.RadixBackwardsListBDisplay[i].Location.X + this.RadixBackwardsListBDisplay[i].Size.Width + 10,
                        this.RadixBackwardsListBDisplay[i].Location.Y);
                }
                // Needed width is the last cell's X plus room for two cells and 20 px. If that
                // exceeds the window, the window grows by 2 * 30 + 20 = 80 px.
                int width = this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Location.X +
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Size.Width * 2 + 20;
                if (width > this.Size.Width)
                {
                    this.MinimumSize = this.MaximumSize = this.Size = new Size(this.Size.Width + this.ElementListDisplay[0].Size.Width * 2 + 20, this.Size.Height);
                    this.parent.InitializeBitmap(ref this.bitmap, this);
                }
            }
            // csökkentés
            else
            {
                for (int i = 0; i < this.ElementList.Count; i++)
                {
                    // Old index of row i's last cell: rows before i have already lost one cell
                    // each. Going from 3 to 2 bits removes index 2 in row 0, then index 4 in row
                    // 1.
                    int ind = (i + 1) * Convert.ToInt32(this.inputLength.Value);
                    this.ElementList[i] = this.ElementList[i].Remove(this.ElementList[i].Length - 1);
                    this.ElementListDisplay[ind].Dispose();
                    this.ElementListDisplay.RemoveAt(ind);
                    this.UserInput[ind].Dispose();
                    this.UserInput.RemoveAt(ind);
                    this.RadixBackwardsListBDisplay[ind].Dispose();
                    this.RadixBackwardsListBDisplay.RemoveAt(ind);
                }

                // Shifts the second grid 40 px left to close the gap left by the removed column.
                for (int i = 0; i < this.RadixBackwardsListBDisplay.Count; i++)
                {
                    Label lab = this.RadixBackwardsListBDisplay[i];
                    lab.Location = new Point(this.RadixBackwardsListBDisplay[i].Location.X - this.RadixBackwardsListBDisplay[i].Size.Width - 10,
                        this.RadixBackwardsListBDisplay[i].Location.Y);
                }

                int width = this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Location.X +
                    this.RadixBackwardsListBDisplay[this.RadixBackwardsListBDisplay.Count - 1].Size.Width + 10;

                // Shrinks the window by 80 px only while the grid's right edge plus 10 px is still
                // narrower than it.
                if (width < this.Size.Width)
                {
                    this.MinimumSize = this.MaximumSize = this.Size = new Size(this.Size.Width - this.ElementListDisplay[0].Size.Width * 2 - 20, this.Size.Height);
                    this.parent.InitializeBitmap(ref this.bitmap, this);
                }
            }

            // The bitmap may have been rebuilt, so the menu lines are drawn again.
            this.DrawMenuLine();
            // Rows changed length, so the sorter is rebuilt and the labels are refilled from
            // ElementList.
            this.Restart();
        }

        /// <summary>
        /// A radix rendezést készíti fel, hogy nulláról kezdhet újra rendezni
        /// </summary>
        private void Restart()
        {
            // Decides whether the second grid is shown; only the backward variant uses it.
            bool listBVisible = false;

            if (this.whichRadix.SelectedIndex == 1) // Ha a jelenlegi választás REdixBackwards, akkor létrehozza a rendező is azt.
            {
                // A new sorter is built on every call. The backward one gets the ElementAdded,
                // BucketCleared and Completed handlers, and the forward one only LinesSwapped;
                // both get RoundEnded.
                this.radixSorter = new RadixBackwards(this.ElementList);
                this.radixSorter.ElementAdded += new AddElement(this.radixSorter_ElementAdded);
                this.radixSorter.BucketCleared += new ClearBucket(this.radixSorter_BucketCleared);
                this.radixSorter.Completed += new Complete(this.radixBackwards_Completed);
                this.ind1 = 0;
                // Before the first bucket split, every row counts as part of the zero bucket.
                this.borderInd = this.ElementList.Count;
                // The backward run starts with the arrow over the last column: column 3 with 4
                // bits.
                this.DrawAndDelArrow(1, Convert.ToInt32(this.inputLength.Value) - 1);
                listBVisible = true;
            }
            else
            {
                // The else branch also runs when nothing is selected, but the arrow is only moved
                // for index 0.
                this.radixSorter = new RadixForward(this.ElementList);
                this.radixSorter.LinesSwapped += new LinesSwap(this.radixSorter_LinesSwapped);

                if (this.whichRadix.SelectedIndex == 0)
                    this.DrawAndDelArrow(1, 0);
                listBVisible = false;
            }
            // Shared by both variants; it sets roundEnd so the next NextStep moves the arrow.
            this.radixSorter.RoundEnded += new RoundEnd(this.radixSorter_RoundEnded);

            // Az eredeti állapotot hozza vissza (a rendezéshez kellő változók visszaállítása is történik)
            for (int i = 0; i < this.inputNum.Value; i++)
            {
                for (int j = 0; j < this.inputLength.Value; j++)
                {
                    // The labels show the input again, which the sorters leave unchanged, so a
                    // new run sorts it from the start.
                    this.ElementListDisplay[i * Convert.ToInt32(this.inputLength.Value) + j].Text = this.ElementList[i][j].ToString();
                    // Empties the second grid and shows or hides it by mode, so a backward result
                    // left there disappears.
                    this.RadixBackwardsListBDisplay[i * Convert.ToInt32(this.inputLength.Value) + j].Text = "";
                    this.RadixBackwardsListBDisplay[i * Convert.ToInt32(this.inputLength.Value) + j].Visible = listBVisible;
                    this.RadixBackwardsListBDisplay[i * Convert.ToInt32(this.inputLength.Value) + j].BackColor = this.backColor;
                    this.ElementListDisplay[i * Convert.ToInt32(this.inputLength.Value) + j].BackColor = this.backColor;
                }
            }

            // Clears pending work and tint restores so no state from the previous run reaches the
            // first step.
            this.willSwap = this.roundEnd = false;
            this.toModify.Clear();

            // indexel őknek az alaphelyzetbe hozás
            this.Up_ind_label.Text = this.Down_ind_label.Text = this.Round_label.Text = "";
        }

        /// <summary>
        /// Törli a korábbi, és kirajzolja a nyilat a megfelelő helyre, ahova mutatnia kell.
        /// </summary>
        /// <param name="WhichList">Melyik listába van a listába.</param>
        /// <param name="index">Hanyadik elem index-é jelölje.</param>
        private void DrawAndDelArrow(int WhichList, int index)
        {
            // The empty list is a placeholder that is replaced when WhichList is 1 or 2.
            List<Label> arrowList = new List<Label>();
            Pen pen;
            Graphics grp = Graphics.FromImage(this.bitmap);

            // Törlés
            pen = new Pen(this.formBackColor);
            // A Second value of -1 means no arrow has been drawn yet, so there is nothing to
            // erase.
            if (this.arrowPos.Second > -1)
            {
                pen.Color = this.formBackColor;
                // 1 picks the first grid and 2 the second grid, the same numbering Tint and
                // getLabelColor use.
                if (this.arrowPos.First == 1)
                    arrowList = this.ElementListDisplay;
                else if (this.arrowPos.First == 2)
                    arrowList = this.RadixBackwardsListBDisplay;
                // Erases by drawing the same arrow again in the background colour.
                this.DrawArrow(grp, pen, arrowList, this.arrowPos.Second);
            }
            // arrowPos is updated before drawing, so the next call erases this new arrow.
            this.arrowPos.First = WhichList;
            this.arrowPos.Second = index;

            // Rajzolás
            if (WhichList == 1)
                arrowList = this.ElementListDisplay;
            else if (WhichList == 2)
                arrowList = this.RadixBackwardsListBDisplay;
            pen.Color = Color.Black;
            // index is a column number below inputLength, so list[index] is a cell in the top row
            // and the arrow sits above that column.
            this.DrawArrow(grp, pen, arrowList, index);

            pen.Dispose();
            grp.Dispose();
        }

        /// <summary>
        /// Elvégzi a DrawAndDelArrow - ban az nyíl megrajzolását.
        /// </summary>
        /// <param name="gfx">Graphics változó.</param>
        /// <param name="pen">Pen változó.</param>
        /// <param name="list">A megjelenítések listája, aminek segítségével bee lehet kerülni a megjelenítes tulajdonságabíhoz.</param>
        /// <param name="index">Hanyadik elem index-é jelölje.</param>
        private void DrawArrow(Graphics gfx, Pen pen, List<Label> list, int index)
        {
            // For a cell at (250, 50), 30 px wide, x = 265 and the shaft runs from y = 20 to 45.
            int x = list[index].Location.X + list[index].Size.Width / 2;
            int y = list[index].Location.Y - 30;
            // Vonal rajzolás
            gfx.DrawLine(pen, x, y, x, y + 25);
            y += 25;
            // Nyíl csúcsa
            gfx.DrawLine(pen, x, y, x - list[index].Size.Width / 4, y - 10);
            gfx.DrawLine(pen, x, y, x + list[index].Size.Width / 4, y - 10);
            // Refresh makes the form repaint, and formPaint copies the changed bitmap onto the
            // screen.
            this.Refresh();
        }

        /// <summary>
        /// A nyil törlésére szolgáló függvényt (értelem szerűen nem rajzol csak töröl) hív meg, a DrawArrow - t.
        /// </summary>
        /// <param name="WhichList">Melyik listába van a listába.</param>
        /// <param name="index">Hanyadik elem index-é jelölje.</param>
        private void DelLastArrow(int WhichList, int index)
        {
            // Erases only and leaves arrowPos unchanged, so a later DrawAndDelArrow may paint
            // background over the same spot again, which has no visible effect.
            Pen pen;
            Graphics grp = Graphics.FromImage(this.bitmap);
            pen = new Pen(this.formBackColor);
            List<Label> arrowList = new List<Label>();
            if (WhichList == 1)
                arrowList = this.ElementListDisplay;
            else if (WhichList == 2)
                arrowList = this.RadixBackwardsListBDisplay;
            this.DrawArrow(grp, pen, arrowList, index);
            pen.Dispose();
            grp.Dispose();
        }

        /// <summary>
        /// A form rajzolásáért felelős függvény
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void formPaint(object sender, PaintEventArgs e)
        {            
            Graphics gfx = e.Graphics;
            // The whole bitmap is drawn at the origin; menu lines and arrows exist only in it.
            gfx.DrawImage(this.bitmap, 0, 0, this.bitmap.Width, this.bitmap.Height);
        }

        /// <summary>
        /// Felcseréli a paraméterül kapott labellek adatait.
        /// </summary>
        /// <param name="list">A felcserélendő labeleket tartalmazó lista.</param>
        /// <param name="up">Az egyik labeleket tartalmazó, felcserélendő modul.</param>
        /// <param name="down">A másik labeleket tartalmazó, felcserélendő modul.</param>
        private void SwapLabels(List<Label> list, int up, int down)
        {
            // Only Text is swapped: any colours stay with their positions, not with the rows.
            string x;
            for (int j = 0; j < this.inputLength.Value; j++)
            {
                // Row up's cell j is label up * len + j. With 3 bits, swapping rows 1 and 4
                // exchanges labels 3..5 with 12..14.
                x = list[up * Convert.ToInt32(this.inputLength.Value) + j].Text;
                list[up * Convert.ToInt32(this.inputLength.Value) + j].Text = list[down * Convert.ToInt32(this.inputLength.Value) + j].Text;
                list[down * Convert.ToInt32(this.inputLength.Value) + j].Text = x;
            }
        }

        /// <summary>
        /// Segédfüggvény a label színezések megkönnyítésére.
        /// </summary>
        /// <param name="color">Az a szín kódja amire kell állítani.</param>
        /// <param name="WhichList">Melyik listába van a listába.</param>
        /// <param name="index">Hanyadik elem index-é jelölje.</param>
        private void Tint(Color color, int WhichList, int index)
        {
            List<Label> ls = new List<Label>();
            if (WhichList == 1)
                ls = this.ElementListDisplay;
            else if (WhichList == 2)
                ls = this.RadixBackwardsListBDisplay;
            // Out-of-range rows are skipped: -1, or a row such as 7 when 7 * 4 is not below 28
            // labels, colours nothing.
            if (index * this.inputLength.Value < ls.Count && index >= 0)
            {
                // Colours every cell of the row the same way, which is what lets getLabelColor
                // read column 0 alone.
                for (int i = 0; i < Convert.ToInt32(this.inputLength.Value); i++)
                    ls[index * Convert.ToInt32(this.inputLength.Value) + i].BackColor = color;
            }
        }

        /// <summary>
        /// Visszafesteni azt az 1 label páros modult amit ki lett színezve Tint műveletnél. Ezért is vannak párban.
        /// </summary>
        private void ColorBack()
        {
            // Entries are queued in pairs, one pair per step, so up to two are applied. A single
            // leftover entry is applied as well, and an empty queue does nothing.
            int times;
            if (this.toModify.Count == 1)
                times = 1;
            else if (toModify.Count >= 2)
                times = 2;
            else
                times = 0;

            for (int i = 0; i < times; i++)
            {
                this.Tint(toModify[i].First, toModify[i].Second, toModify[i].Third);
            }
            // Removes exactly the entries just applied, so the next call reaches the next pair.
            this.toModify.RemoveRange(0, times);
        }

        /// <summary>
        /// Visszaadja egy megjelenítő modul színét.
        /// </summary>
        /// <param name="WhichList">Melyik listába van a listába.</param>
        /// <param name="index">Hanyadik elem index-é jelölje.</param>
        private Color getLabelColor(int WhichList, int index)
        {
            List<Label> ls = new List<Label>();
            if (WhichList == 1)
                ls = this.ElementListDisplay;
            else if (WhichList == 2)
                ls = this.RadixBackwardsListBDisplay;
            // Reads column 0 only, because Tint colours whole rows alike.
            return ls[index * Convert.ToInt32(this.inputLength.Value)].BackColor;

        }

        // EGY PAR INTERFACE ELEM FÜGGVÉNYEI
        // ----------------------
        // ComboBoxválasztó esemény meghívása
        private void whichRadix_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Restart();
        }

        // Időzített lejatszásnál a időköz számának változtatásakor meghívandó.
        private void timerValue_ValueChanged(object sender, EventArgs e)
        {
            // A timer interval - ja = aktuális_érték / maximális_érték * 1000 (1000 ms - 1 sec)
            this.timer.Interval = Convert.ToInt32(Convert.ToDouble(this.timerValue.Value) / 10.0 * 1000.0);
            // Shows the interval in seconds: track value 3 gives 300 ms and the text "0.3", with
            // the decimal sign of the current culture.
            this.TimerTick_value_help.Text = (Convert.ToDouble(this.timerValue.Value) / 10.0).ToString();
        }
        // -------------------------
        // ----------------------

        /// <summary>
        /// Elvegzi a NextStep műveletet, azaz lépteti a rendező változót (egy lépésre) és megjeleníti a műveletet.
        /// </summary>
        private void NextStep()
        {
            // Once the sorter reports Sorted, clicks only clean up colours and show the message.
            if (!this.radixSorter.Sorted)
            {
                // A pending swap takes its own click: the sorter found it during the previous step
                // and the labels change now, before the sorter moves on.
                if (this.willSwap)
                {
                    // The sorter's WhichList picks the grid the swap happens in, using the same
                    // 1/2 numbering as DrawAndDelArrow.
                    if (this.radixSorter.WhichList == 1)
                        this.SwapLabels(this.ElementListDisplay, this.ind1, this.ind2);
                    else if (this.radixSorter.WhichList == 2)
                        this.SwapLabels(this.RadixBackwardsListBDisplay, this.ind1, this.ind2);
                    this.willSwap = false;
                }
                else
                {
                    // Restores the rows tinted in the previous step before new ones are tinted.
                    this.ColorBack();

                    // The arrow moves at the start of the first step after a round ended, to the
                    // column given by the sorter's Round.
                    if (this.roundEnd)
                    {
                        this.DrawAndDelArrow(this.radixSorter.WhichList, this.radixSorter.Round);
                        this.roundEnd = false;
                    }

                    if (this.whichRadix.SelectedIndex == 0)
                    {
                        // Sorter indices are shown one-based, so index 0 reads 1.
                        this.Up_ind_label.Text = (this.radixSorter.Up_index + 1).ToString();
                        this.Down_ind_label.Text = (this.radixSorter.Down_index + 1).ToString();
                        this.Round_label.Text = (this.radixSorter.Round).ToString();
                    }
                    else if (this.whichRadix.SelectedIndex == 1)
                    {
                        this.Up_ind_label.Text = (this.radixSorter.Index + 1).ToString();
                        // The backward display counts rounds as inputLength - Round: with 4 bits
                        // and Round 3 it shows 1.
                        this.Round_label.Text = (this.inputLength.Value - this.radixSorter.Round).ToString();
                    }
                        

                    // Only forward mode tints here; in backward mode ElementAdded does the
                    // tinting.
                    if (this.whichRadix.SelectedIndex == 0)
                    {
                        this.Tint(this.color1, this.radixSorter.WhichList, this.radixSorter.Up_index);
                        this.ind1 = this.radixSorter.Up_index;

                        this.Tint(this.color2, this.radixSorter.WhichList, this.radixSorter.Down_index);
                        this.ind2 = this.radixSorter.Down_index;

                        // Queues backColor for both rows so the next step's ColorBack turns them
                        // back to plain.
                        this.toModify.Add(new Triple<Color, int, int>(this.backColor, this.radixSorter.WhichList, this.radixSorter.Up_index));
                        this.toModify.Add(new Triple<Color, int, int>(this.backColor, this.radixSorter.WhichList, this.radixSorter.Down_index));
                    }
                    // Advances the sorter last, so events raised during this call set willSwap,
                    // roundEnd or indices that the next NextStep acts on.
                    this.radixSorter.NextStep();
                }
            }
            else
            {
                // Clears the tint from the last step before the message appears.
                if (this.toModify.Count >= 2)
                    this.ColorBack();
                MessageBox.Show("Az adatsor rendezett!");
            }
        }

        // ELŐREMENŐ VEZÉRLŐ GOMBOK FÜGGVÉYNEI
        // ------------------------------
        // Indító és Betöltő gomb eseménye
        private void NextStep_button_Click(object sender, EventArgs e)
        {
            // Ignores clicks while no variant is selected.
            if (this.whichRadix.SelectedItem != null)
            {
                // Első kattinás
                if (!this.UserControlStop_button.Visible)
                {
                    // Locks mode, input and size controls so the grids cannot change during a run;
                    // stop unlocks them.
                    this.whichRadix.Enabled = false;
                    // When a timed run is already active, its X stays the only stop button.
                    if (!this.TimerControlStop_button.Visible)
                        this.UserControlStop_button.Visible = true;
                    this.NextStep_button.Text = "Következő lépés";
                    this.UserInput_button.Enabled = false;
                    this.RandomInput_button.Enabled = false;
                    this.inputLength.Enabled = false;
                    this.inputNum.Enabled = false;
                }

                // Runs one step on every click, the first included.
                this.NextStep();
            }
        }

        // X gomb eseménye
        private void UserControlStop_button_Click(object sender, EventArgs e)
        {
            // Stopping by hand resets the run through Restart.
            this.stop(true);
        }

        // Időzítés engedélyező gomb eseménye
        private void timedStart_button_Click(object sender, EventArgs e)
        {
            // The button text doubles as state: "Indítás" starts or resumes and "Szünet" pauses.
            if (this.timedStart_button.Text == "Indítás")
            {
                // Manual stepping is blocked while the timer runs and allowed again on pause.
                this.NextStep_button.Enabled = false;
                this.NextStep_button.Text = "Következő lépés";
                this.whichRadix.Enabled = false;
                this.UserInput_button.Enabled = false;
                this.RandomInput_button.Enabled = false;
                this.inputLength.Enabled = false;
                this.inputNum.Enabled = false;
                this.timedStart_button.Text = "Szünet";
                // Shows the timer's X only if no manual run already shows its own.
                if (!this.UserControlStop_button.Visible)
                    this.TimerControlStop_button.Visible = true;

                // A timer interval - ja = aktuális_érték / maximális_érték * 1000 (1000 ms - 1 sec)
                this.timer.Interval = Convert.ToInt32(Convert.ToDouble(this.timerValue.Value) / 10.0 * 1000.0);
                // The interval uses the same value / 10 * 1000 ms formula as
                // timerValue_ValueChanged.
                this.timer.Start();
            }
            else if (this.timedStart_button.Text == "Szünet")
            {
                // Pausing keeps every piece of sort state, so Indítás resumes from the same step.
                this.timer.Stop();
                this.timedStart_button.Text = "Indítás";
                // While paused the user can step by hand with the same sorter.
                this.NextStep_button.Enabled = true;
            }
        }

        /// <summary>
        /// Időzített léptetés megvalósításához szükséges tick eseményt kezelő függvény.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick runs one NextStep, so a pending swap and a scan step take one tick each.
            if (!this.radixSorter.Sorted)
                this.NextStep();
            else
            {
                // stop(false) leaves the sorted display as it is instead of resetting it, and
                // stops the timer before the message box so no more ticks arrive while it is open.
                this.stop(false);
                MessageBox.Show("Az adatsor rendezett!");
            }
        }

        // X gomb eseménye
        private void TimerControlStop_button_Click(object sender, EventArgs e)
        {
            this.stop(true);
        }

        /// <summary>
        /// Minden rendezésnél használt Stop (amikor leállítjuk icon-al nem pedig teljesen befejezéskor meghívandó).
        /// </summary>
        /// <param name="restart">Meghívja-e a Restart függvényt vagy sem. Általában igen, csak akkor nem amikor már teljesen befejeződött a rendezés.</param>
        private void stop(bool restart)
        {
            // Both X buttons are hidden because either may be the one visible.
            this.TimerControlStop_button.Visible = false;
            this.UserControlStop_button.Visible = false;
            this.timer.Stop();
            // Only the stop buttons pass true; the finished timed run passes false to keep the
            // result on screen.
            if (restart)
                this.Restart();
            this.RandomInput_button.Enabled = true;
            this.inputNum.Enabled = true;
            this.inputLength.Enabled = true;
            this.timerValue.Enabled = true;
            this.timedStart_button.Enabled = true;
            this.inputLength.Enabled = true;
            this.inputNum.Enabled = true;
            this.NextStep_button.Enabled = true;
            this.UserInput_button.Enabled = true;
            this.whichRadix.Enabled = true;
            this.NextStep_button.Text = "Indítás";
            this.timedStart_button.Text = "Indítás";
        }
       
        // SZÁLBIZTOS ESEMÉNYEK ÁLTAL HÍVOTT RADIX CSERÉLŐ OSZŁÁLYBÉLI ESEMÉNYK KEZELŐ FÜGGVÉNYEI
        // ------------------------------

        /// <summary>
        /// Sorcserélés eseménykezelő.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void radixSorter_LinesSwapped(object sender, SwapEventArgs e)
        {
            // The rows are stored for the next NextStep, which swaps the labels.
            this.ind1 = e.Up;
            this.ind2 = e.Down;
            // A swap is queued only when both rows are within the row count; otherwise the indices
            // are stored but no swap happens.
            if (ind1 < ElementList.Count && ind2 < ElementList.Count)
                this.willSwap = true;
        }

        /// <summary>
        /// RoundEnded esemény kezelője.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void radixSorter_RoundEnded(object sender, RoundEndEventArgs e)
        {
            Thread.Sleep(10); // Szálbiztos működéshez szükséges
            // Only raises the flag; the arrow moves at the next NextStep.
            this.roundEnd = true;
        }

        /// <summary>
        /// BucketCleared eseméykezelője. Meghívódik ha egy rendezési menet véget ér és vegösszefésülődik a két szekció.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void radixSorter_BucketCleared(object sender, ClearEventArgs e)
        {
            List<Label> oldLabels = new List<Label>();
            List<Label> newLabels = new List<Label>();
            // WhichList 0 empties the first grid and paints the second; 1 does the reverse, so the
            // grid the rows just left is cleared.
            if (e.WhichList == 0)
            {
                oldLabels = this.ElementListDisplay;
                newLabels = this.RadixBackwardsListBDisplay;
            }
            else if (e.WhichList == 1)
            {
                oldLabels = this.RadixBackwardsListBDisplay;
                newLabels = this.ElementListDisplay;
            }

            // Clears text and colour of every cell in the grid just emptied.
            for (int i = 0; i < oldLabels.Count; i++)
            {
                oldLabels[i].Text = "";
                oldLabels[i].BackColor = this.backColor;
            }

            // Bucket colours are painted only while Round is 0 or more.
            if (this.radixSorter.Round >= 0)
            {
                this.borderInd = this.radixSorter.BucketBorder;
                // With 4 bits and BucketBorder 3, cells 0..11 (rows 0..2) get bucket0Color and all
                // later cells bucket1Color.
                for (int i = 0; i < this.borderInd * Convert.ToInt32(this.inputLength.Value); i++)
                    newLabels[i].BackColor = this.bucket0Color;
                for (int i = this.borderInd * Convert.ToInt32(this.inputLength.Value); i < newLabels.Count; i++)
                    newLabels[i].BackColor = this.bucket1Color;
            }
            // ind1 goes back to row 0 for the next round.
            this.ind1 = 0;
        }

        /// <summary>
        /// ElementAdd eseményt lekezelő függvény. Akkor fut le amikor sorbarendezéskor beesik egy listaelem a megfelelő bucketbe.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void radixSorter_ElementAdded(object sender, AddEventArgs e)
        {
            // Restores the pair tinted by the previous ElementAdded before tinting the new pair.
            this.ColorBack();
            List<Label> oldLabels = new List<Label>();
            List<Label> newLabels = new List<Label>();
            // WhichList 0 writes into the first grid and 1 into the second. In the 1/2 numbering
            // the target is 1 + WhichList and the source is the other grid, 3 - (1 + WhichList).
            if (e.WhichList == 0)
            {
                oldLabels = this.RadixBackwardsListBDisplay;
                newLabels = this.ElementListDisplay;
            }
            else if (e.WhichList == 1)
            {
                oldLabels = this.ElementListDisplay;
                newLabels = this.RadixBackwardsListBDisplay;
            }
            // Writes the element's digits into target row e.Index; with 4 bits and Index 2 that is
            // cells 8..11.
            for (int i = 0; i < e.Element.Length; i++)
                newLabels[e.Index * Convert.ToInt32(this.inputLength.Value) + i].Text = e.Element[i].ToString();

            // ind2 is the target row and ind1 the row in the source grid given by AbsIndex.
            this.ind2 = e.Index;
            this.ind1 = e.AbsIndex;

            // Saves each row's current colour, often a bucket colour, before tinting. For
            // WhichList 0 the source is grid 2 and the target grid 1, and ColorBack later puts
            // those colours back.
            this.toModify.Add(new Triple<Color, int, int>(this.getLabelColor(3 - (1 + e.WhichList), this.ind1), 3 - (1 + e.WhichList), this.ind1));
            this.toModify.Add(new Triple<Color, int, int>(this.getLabelColor(1 + e.WhichList, this.ind2), 1 + e.WhichList, this.ind2));
            this.Tint(this.color1, 3 - (1 + e.WhichList), this.ind1);
            this.Tint(this.color2, 1 + e.WhichList, this.ind2);
        }

        /// <summary>
        /// Backwards radix esetén visszaregedezés esetér. Akkor régedez vissza amikor az utolsó alkalommal beíratott adatsorból visszamegy az előzőbe az eredeti
        /// megjelenítő modulokból.
        /// </summary>
        /// <param name="sender">A küldő objektum.</param>
        /// <param name="e">Az argumentumok.</param>
        private void radixBackwards_Completed(object sender, CompleteEventArgs e)
        {
            List<Label> oldLabels = new List<Label>();
            List<Label> newLabels = new List<Label>();
            int leng = Convert.ToInt32(this.inputLength.Value);
            // WhichList 0 collects from the first grid into the second; any other value does the
            // reverse.
            if (e.WhichList == 0)
            {
                oldLabels = this.ElementListDisplay;
                newLabels = this.RadixBackwardsListBDisplay;
            }
            else
            {
                oldLabels = this.RadixBackwardsListBDisplay;
                newLabels = this.ElementListDisplay;
            }
            int i;
            // Copies rows starting with "0" from the top in order, stopping at the first other
            // row. Old rows 00, 01, 11, 10 give new rows 00 and 01 with i = 2.
            for (i = 0; i * leng < oldLabels.Count && oldLabels[i * leng].Text == "0"; i++)
            {
                for (int j = 0; j < leng; j++)
                {
                    newLabels[i * leng + j].Text = oldLabels[i * leng + j].Text;
                    oldLabels[i * leng + j].Text = ""; 
                    oldLabels[i * leng + j].BackColor = this.backColor;
                }
                
            }
            // Then takes rows starting with "1" from the bottom up and appends them. Continuing
            // the example, k = 3 adds 10 and k = 2 adds 11, for 00, 01, 10, 11.
            int k = oldLabels.Count / leng - 1;
            while (k >= 0 && oldLabels[k * leng].Text == "1")
            {
                for (int j = 0; j < leng; j++)
                {
                    newLabels[i * leng + j].Text = oldLabels[k * leng + j].Text;
                    oldLabels[k * leng + j].Text = ""; 
                    oldLabels[k * leng + j].BackColor = this.backColor;
                }
                i++;
                k--;
            }
            // Erases the arrow over column 0 of grid 2 - WhichList, without changing arrowPos.
            this.DelLastArrow(2 - e.WhichList, 0);
            // Makes the input controls visible again.
            this.RandomInput_button.Visible = this.inputLength_help.Visible = this.inputLength.Visible = this.inputNum_help.Visible = this.inputNum.Visible = true;
        }
        //-------------------------------

        // Input gomb eseménye
        private void UserInput_button_Click(object sender, EventArgs e)
        {
            // Megkezdés
            if (this.UserInput_button.Text == "Input megadása")
            {
                // While editing, everything else except this button is disabled, so the grid
                // cannot be resized or sorted.
                this.RandomInput_button.Enabled = this.NextStep_button.Enabled = this.inputNum.Enabled = 
                    this.inputLength.Enabled = this.timerValue.Enabled = this.timedStart_button.Enabled = this.whichRadix.Enabled = false;

                // If a backward run left its result in the second grid, that result is moved into
                // the first grid so the user edits what is on screen.
                if (this.RadixBackwardsListBDisplay[0].Visible && this.RadixBackwardsListBDisplay[0].Text != "")
                {
                    for (int i = 0; i < this.RadixBackwardsListBDisplay.Count; i++)
                    {
                        this.ElementListDisplay[i].Text = this.RadixBackwardsListBDisplay[i].Text;
                        this.RadixBackwardsListBDisplay[i].Text = "";
                    }
                }
                // Loads each spinner from the label text, which has to be "0" or "1" for
                // Convert.ToDecimal, then swaps the label for the spinner.
                for (int i = 0; i < this.UserInput.Count; i++)
                {
                    this.UserInput[i].Value = Convert.ToDecimal(this.ElementListDisplay[i].Text);
                    this.ElementListDisplay[i].Visible = false;
                    this.UserInput[i].Visible = true;
                }
                // The same button now reads "OK" and finishes the edit on its next click.
                this.UserInput_button.Text = "OK";
            }
            // Visszatérés 
            else if (this.UserInput_button.Text == "OK")
            {
                this.RandomInput_button.Enabled = this.NextStep_button.Enabled = this.inputNum.Enabled =
                    this.inputLength.Enabled = this.timerValue.Enabled = this.timedStart_button.Enabled = this.whichRadix.Enabled = true;

                // Rows are emptied in place and rebuilt from the spinners, so the list keeps its
                // row count.
                for (int i = 0; i < this.ElementList.Count; i++)
                    this.ElementList[i] = "";

                for (int i = 0; i < this.UserInput.Count; i++)
                {
                    this.ElementListDisplay[i].Text = Convert.ToInt32(this.UserInput[i].Value).ToString();
                    // Spinner i belongs to row i / len: with 4 bits, spinner 6 appends to row 1 as
                    // its column 2, because spinners are visited in row-major order.
                    this.ElementList[i / Convert.ToInt32(this.inputLength.Value)]
                        += Convert.ToInt32(this.UserInput[i].Value).ToString();
                    this.ElementListDisplay[i].Visible = true;
                    this.UserInput[i].Visible = false;
                }
                this.UserInput_button.Text = "Input megadása";
                // Restart builds a sorter on the new rows and rewrites the labels from
                // ElementList.
                this.Restart();
            }
        }

        // Random input gomb eseménye
        private void RandomInput_button_Click(object sender, EventArgs e)
        {
            // Keeps the current row and bit counts, so the grids need no rebuilding.
            this.GenerateList();

            // Copies each new bit into its label at row * len + column.
            for (int i = 0; i < this.inputNum.Value; i++)
            {
                for (int j = 0; j < this.inputLength.Value; j++)
                    this.ElementListDisplay[i * Convert.ToInt32(this.inputLength.Value) + j].Text = this.ElementList[i][j].ToString();
            }
            // Starts a fresh sorter on the new rows and clears any earlier run's display.
            this.Restart();
        }

        // MESSE BOX A BEZÁRÁSKOR
        // ------------------------------
        private void Radix_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the flag the constructor set on the parent.
            this.parent.Demonstrating = false;
        }

        private void Radix_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Remembers whether the timer was running and pauses it while the question is open, so
            // no steps run behind the dialog.
            bool activeTimer = this.timer.Enabled;
            this.timer.Stop();
            System.Windows.Forms.DialogResult dr;
            dr = System.Windows.Forms.MessageBox.Show("Biztosan be akarja zárni a bemutató ablakot?", "Bezárás", MessageBoxButtons.YesNo);
            if (dr == System.Windows.Forms.DialogResult.No)
            {
                // Answering No restores the timer's earlier state: a paused run stays paused and a
                // running one resumes.
                this.timer.Enabled = activeTimer;
                e.Cancel = true;
            }
            else
                e.Cancel = false;
        }
        // ------------------------------
    }
}
