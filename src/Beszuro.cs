/*
 * Shows insertion sort on a form, one visible move at a time, driven by button clicks or by a
 * timer. InsertionSorter sorts in place on the same List<int> the form holds. It reports each
 * finished round, each one-place shift and completion through events, and the form's handlers move
 * labels to mirror those changes. A State string in the form adds display-only steps between
 * sorter steps, such as dropping the lifted value into its slot or lifting the next one, so each
 * click or tick changes one thing on screen. Input can be typed, random, ascending or descending,
 * and stopping a run rebuilds the sorter from whatever the labels show at that moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Rendezesek
{
    /// <summary>
    /// The demonstration window. It sets the parent's Demonstrating flag when opened and clears it
    /// again in Beszuro_FormClosed.
    /// </summary>
    public class Beszuro : Form
    {
        #region Attributes
        //1. Attributes required for sorting
        private Kezdo parent;
        /// <summary>
        /// The values being sorted. The same list object is handed to each new InsertionSorter,
        /// which rewrites it in place.
        /// </summary>
        private List<int> ElementList;
        /// <summary>
        /// One label per value, with index i drawn at x = i*50+220. While a value is lifted out,
        /// the label of the slot it left is hidden.
        /// </summary>
        private List<Label> ElementListDisplay;
        /// <summary>
        /// Spinners stacked over the labels and shown only while input is being typed. This list
        /// always grows and shrinks together with ElementListDisplay.
        /// </summary>
        private List<NumericUpDown> UserInput;
        private InsertionSorter insertionSorter;

        //2. Design-related attributes
        private Button NextStep_button;
        private Button RandomInput_button;
        private Button UserInput_button;
        private Button timedStart_button;
        private Button UserControlStop_button;
        private Button TimerControlStop_button;
        private Button growInput_button;
        private Button degradeInput_button;
        /// <summary>
        /// Floats 50 px above the row and holds the value currently being inserted.
        /// </summary>
        private Label chosenLabel;
        private Label inputSize_help;
        private Label UserControl_help;
        private Label TimerControl_help;
        private Label TimerTick_help;
        private Label TimerTick_value_help;
        private NumericUpDown inputSize;
        private TrackBar timerValue;
        private Bitmap bitmap;
        /// <summary>
        /// Playback phase: "Begin", "Normal", "Insert", "New chosen" or "Completed". NextStep and
        /// insertionSorter_RoundEnded read and change it.
        /// </summary>
        private string State;
        /// <summary>
        /// Set by the sorter's Completed event. The next click or tick after that ends the run.
        /// </summary>
        private bool ordered;
        private int chosen;
        /// <summary>
        /// Slot where the lifted value will be dropped, captured when a sorter round ends.
        /// </summary>
        private int insertTo;
        private System.Windows.Forms.Timer timer;
        private IContainer components = null;
        #endregion

        #region Constructor
        public Beszuro(Kezdo parent_)
        {
            this.parent = parent_;
            parent.Demonstrating = true;
            ElementList = new List<int>();
            ElementListDisplay = new List<Label>();
            UserInput = new List<NumericUpDown>();
            InitializeComponent();

            #region Set first input size
            // inputSize is created and given its value before GenerateList reads it. Its
            // ValueChanged handler is attached only later, so this first value does not trigger a
            // rebuild.
            inputSize = new NumericUpDown();
            inputSize.Value = 10;//default at start
            GenerateList();
            // GenerateLabels also fixes the form's size from the last label, so it must run after
            // the list is filled.
            GenerateLabels();
            #endregion
            
            this.Paint += new PaintEventHandler(this.Beszuro_Paint);

            #region Create buttons
            UserInput_button = new Button();
            UserInput_button.Location = new Point(15, 25);
            UserInput_button.AutoSize = false;
            UserInput_button.Size = new Size(115, 23);
            UserInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            UserInput_button.Text = "Input megadása";
            UserInput_button.Click += new EventHandler(UserInput_button_Click);
            this.Controls.Add(UserInput_button);

            RandomInput_button = new Button();
            // Each control is placed from the previous one's location and size, so moving one
            // control shifts everything laid out after it.
            RandomInput_button.Location = new Point(UserInput_button.Location.X, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            RandomInput_button.AutoSize = false;
            RandomInput_button.Size = UserInput_button.Size;
            RandomInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            RandomInput_button.Text = "Véletlenszerű input";
            RandomInput_button.Click += new EventHandler(RandomInput_button_Click);
            this.Controls.Add(RandomInput_button);

            growInput_button = new Button();
            growInput_button.AutoSize = false;
            growInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            growInput_button.Location = new Point(RandomInput_button.Location.X + RandomInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            // The image is loaded by a relative path, so it is looked up from the process's
            // current directory.
            growInput_button.BackgroundImage = new Bitmap(@"nyil_fel.jpg");
            this.Controls.Add(growInput_button);
            growInput_button.Click += new EventHandler(growInput_button_Click);

            degradeInput_button = new Button();
            degradeInput_button.AutoSize = false;
            degradeInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            degradeInput_button.Location = new Point(growInput_button.Location.X + growInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            degradeInput_button.BackgroundImage = new Bitmap(@"nyil_le.jpg");
            this.Controls.Add(degradeInput_button);
            degradeInput_button.Click += new EventHandler(degradeInput_button_Click);

            inputSize_help = new Label();
            inputSize_help.Location = new Point(RandomInput_button.Location.X, RandomInput_button.Location.Y + RandomInput_button.Size.Height + 15);
            inputSize_help.AutoSize = false;
            inputSize_help.Size = new Size(70, 20);
            inputSize_help.TextAlign = ContentAlignment.MiddleLeft;
            inputSize_help.BackColor = Color.Transparent;
            inputSize_help.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            inputSize_help.Text = "Input méret:";
            this.Controls.Add(inputSize_help);

            inputSize.Location = new Point(inputSize_help.Location.X + inputSize_help.Size.Width + 3, inputSize_help.Location.Y);
            inputSize.AutoSize = false;
            inputSize.Size = new Size(50, 25);
            // Allows 2 to 15 values. Keeping the list non-empty matters because InsertionSorter's
            // constructor and GenerateLabels both index into it.
            inputSize.Minimum = 2;
            inputSize.Maximum = 15;
            this.Controls.Add(inputSize);
            inputSize.ValueChanged += new EventHandler(inputSize_ValueChanged);

            UserControl_help = new Label();
            UserControl_help.Location = new Point(inputSize_help.Location.X, inputSize_help.Location.Y + inputSize_help.Size.Height + 20);
            UserControl_help.AutoSize = false;
            UserControl_help.Size = new Size(170, 30);
            UserControl_help.TextAlign = ContentAlignment.MiddleLeft;
            UserControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9, FontStyle.Bold);
            UserControl_help.Text = "Kézi vezérlésű lejátszás";
            UserControl_help.BackColor = Color.Transparent;
            this.Controls.Add(UserControl_help);

            NextStep_button = new Button();
            NextStep_button.Location = new Point(UserControl_help.Location.X + 30, UserControl_help.Location.Y + UserControl_help.Size.Height + 3);
            NextStep_button.AutoSize = false;
            NextStep_button.Size = new Size(100, 23);
            NextStep_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            NextStep_button.Text = "Indítás";
            NextStep_button.Click += new EventHandler(NextStep_button_Click);
            this.Controls.Add(NextStep_button);

            UserControlStop_button = new Button();
            UserControlStop_button.Location = new Point(NextStep_button.Location.X + NextStep_button.Size.Width + 5, NextStep_button.Location.Y);
            UserControlStop_button.AutoSize = false;
            UserControlStop_button.Size = new Size(20, 23);
            UserControlStop_button.Font = new Font(UserControlStop_button.Font.FontFamily, 9, FontStyle.Regular);
            UserControlStop_button.Text = "X";
            UserControlStop_button.BackColor = Color.Red;
            // The stop buttons stay hidden until a run starts, and at most one of them is shown at
            // a time.
            UserControlStop_button.Visible = false;
            this.Controls.Add(UserControlStop_button);
            UserControlStop_button.Click += new EventHandler(UserControlStop_button_Click);

            TimerControl_help = new Label();
            TimerControl_help.Location = new Point(UserControl_help.Location.X, NextStep_button.Location.Y + NextStep_button.Size.Height + 15);
            TimerControl_help.AutoSize = false;
            TimerControl_help.Size = new Size(170, 30);
            TimerControl_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9, FontStyle.Bold);
            TimerControl_help.Text = "Időzített lejátszás";
            TimerControl_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerControl_help);

            timerValue = new TrackBar();
            timerValue.Location = new Point(TimerControl_help.Location.X + 5, TimerControl_help.Location.Y + TimerControl_help.Size.Height + 3);
            timerValue.AutoSize = false;
            timerValue.Size = new Size(90, 25);
            // Trackbar steps 1 to 10 become tick intervals of 0.1 to 1 second in
            // timerValue_ValueChanged.
            timerValue.Maximum = 10;
            timerValue.Minimum = 1;
            timerValue.BackColor = Color.LightGray;
            timerValue.Text = "Időzített lejátszás";
            this.Controls.Add(timerValue);
            timerValue.ValueChanged += new EventHandler(timerValue_ValueChanged);

            TimerTick_help = new Label();
            TimerTick_help.Location = new Point(timerValue.Location.X + timerValue.Size.Width + 3, timerValue.Location.Y - 2);
            TimerTick_help.AutoSize = false;
            TimerTick_help.Size = new Size(45, 20);
            TimerTick_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerTick_help.Font = new Font(UserControl_help.Font.FontFamily, 7, FontStyle.Regular);
            TimerTick_help.Text = "Időköz:";
            TimerTick_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerTick_help);

            TimerTick_value_help = new Label();
            TimerTick_value_help.Location = new Point(TimerTick_help.Location.X + TimerTick_help.Size.Width, TimerTick_help.Location.Y + 3);
            TimerTick_value_help.AutoSize = false;
            TimerTick_value_help.Size = new Size(25, 15);
            TimerTick_value_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerTick_value_help.Font = new Font(UserControl_help.Font.FontFamily, 7, FontStyle.Italic);
            TimerTick_value_help.BorderStyle = BorderStyle.FixedSingle;
            TimerTick_value_help.BackColor = Color.Transparent;
            TimerTick_value_help.Text = "0.1";
            this.Controls.Add(TimerTick_value_help);

            #region Create timer
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(this.timer_Tick);
            #endregion

            // Assigned only after the timer exists, because timerValue_ValueChanged writes
            // timer.Interval.
            timerValue.Value = 1;

            timedStart_button = new Button();
            timedStart_button.Location = new Point(NextStep_button.Location.X, timerValue.Location.Y + timerValue.Size.Height + 3);
            timedStart_button.AutoSize = false;
            timedStart_button.Size = new Size(100, 23);
            timedStart_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            timedStart_button.Text = "Indítás";
            this.Controls.Add(timedStart_button);
            timedStart_button.Click += new EventHandler(timedStart_button_Click);

            TimerControlStop_button = new Button();
            TimerControlStop_button.Location = new Point(timedStart_button.Location.X + timedStart_button.Size.Width + 5, timedStart_button.Location.Y);
            TimerControlStop_button.AutoSize = false;
            TimerControlStop_button.Size = new Size(20, 23);
            TimerControlStop_button.Font = new Font(TimerControlStop_button.Font.FontFamily, 9, FontStyle.Regular);
            TimerControlStop_button.Text = "X";
            TimerControlStop_button.BackColor = Color.Red;
            TimerControlStop_button.Visible = false;
            this.Controls.Add(TimerControlStop_button);
            TimerControlStop_button.Click += new EventHandler(TimerControlStop_button_Click);
            #endregion
            
            #region Create support labels
            chosenLabel = new Label();
            chosenLabel.Location = new Point(30, 70);
            chosenLabel.AutoSize = false;
            chosenLabel.Size = new Size(40, 40);
            chosenLabel.TextAlign = ContentAlignment.MiddleCenter;
            chosenLabel.BackColor = parent.selectedColor2;
            chosenLabel.Font = new Font(chosenLabel.Font.FontFamily, 10, FontStyle.Regular);
            chosenLabel.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(chosenLabel);
            // Stays hidden until NewChosen lifts a value into it.
            chosenLabel.Visible = false;
            #endregion

            // The parent prepares the background bitmap; it is passed by ref, so it may be
            // replaced. DrawMenuLine must come after this because it draws into that bitmap.
            this.parent.InitializeBitmap(ref bitmap, this);

            DrawMenuLine();
        }
        #endregion

        #region Methods

        #region Graphics
        /// <summary>
        /// Copies the prepared bitmap onto the form, so lines drawn into it by DrawMenuLine
        /// reappear on every repaint.
        /// </summary>
        private void Beszuro_Paint(Object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            graph.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
        }

        /// <summary>
        /// Draws three separator lines into the bitmap, one under each control group: a vertical
        /// stroke at X, then a horizontal one back to x = 30. With RandomInput_button at x 15 and
        /// 115 wide, X is 15 + 115 + 60 = 190. All positions are read from the controls, so the
        /// lines follow layout changes.
        /// </summary>
        private void DrawMenuLine()
        {
            Graphics graph = Graphics.FromImage(bitmap);
            System.Drawing.Pen mypen = new Pen(Color.FromArgb(140, 130, 150));

            //1. First part of line
            int X = RandomInput_button.Location.X + RandomInput_button.Size.Width + 60;
            int Y = inputSize.Location.Y + inputSize.Size.Height + 10;
            graph.DrawLine(mypen, X, 40, X, Y);
            graph.DrawLine(mypen, X, Y, 30, Y);

            //2. Second part of line
            Y = UserControl_help.Location.Y + UserControl_help.Size.Height;
            graph.DrawLine(mypen, X, Y, X, NextStep_button.Location.Y + NextStep_button.Size.Height + 10);
            Y = NextStep_button.Location.Y + NextStep_button.Size.Height + 10;
            graph.DrawLine(mypen, X, Y, 30, Y);

            //3. Third part of line
            Y = TimerControl_help.Location.Y + TimerControl_help.Size.Height;
            graph.DrawLine(mypen, X, Y, X, timedStart_button.Location.Y + timedStart_button.Size.Height + 10);
            Y = timedStart_button.Location.Y + timedStart_button.Size.Height + 10;
            graph.DrawLine(mypen, X, Y, 30, Y);

            mypen.Dispose();
            graph.Dispose();
        }
        #endregion

        #region Controls
        /// <summary>
        /// Resizes the list to the new size and keeps the existing values. Growing appends random
        /// values from 0 to 98, and shrinking drops values from the end: going from 10 to 12 adds
        /// two, from 10 to 8 removes the last two. The loops run until the counts match, so a typed
        /// jump of several steps works too.
        /// </summary>
        private void inputSize_ValueChanged(Object sender, EventArgs e)
        {
            if (inputSize.Value > ElementList.Count)
            {
                Random rndm = new Random(System.DateTime.Now.Millisecond);
                while (inputSize.Value != ElementList.Count) ElementList.Add(rndm.Next(99));
            }
            else while (inputSize.Value != ElementList.Count) ElementList.RemoveAt(ElementList.Count - 1);

            // A fresh sorter and playback state are needed because the list length changed.
            NewInsertionSorter();
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                // Disposing each old label and spinner takes it off the form before GenerateLabels
                // adds the new set.
                ElementListDisplay[i].Dispose();
                UserInput[i].Dispose();
            }
            ElementListDisplay.Clear();
            UserInput.Clear();

            GenerateLabels();
            // The form was resized in GenerateLabels, so the background bitmap is prepared again
            // and the menu lines are redrawn into it.
            this.parent.InitializeBitmap(ref bitmap, this);
            DrawMenuLine();
            this.Refresh();
        }
        /// <summary>
        /// Fills the empty list with inputSize.Value random values from 0 to 98, since Next(99)
        /// never returns 99, and builds a sorter over them.
        /// </summary>
        private void GenerateList()
        {
            Random rndm = new Random(System.DateTime.Now.Millisecond);
            for (int i = 0; i < inputSize.Value; i++)
            {
                ElementList.Add(rndm.Next(99));
            }
            NewInsertionSorter();
        }
        /// <summary>
        /// Creates a label and a hidden spinner for each value, 50 px apart starting at x 220, then
        /// locks the form size to fit the row. With 10 values the last label sits at x 670, so the
        /// form becomes 770 by 350. The display lists must be empty on entry and the list must hold
        /// at least one value.
        /// </summary>
        private void GenerateLabels()
        {
            for (int i = 0; i < ElementList.Count; i++)
            {
                //1. ElementListDisplay
                ElementListDisplay.Add(new Label());
                ElementListDisplay[i].Location = new Point(i * 50 + 220, 130);
                ElementListDisplay[i].AutoSize = false;
                ElementListDisplay[i].Size = new Size(40, 40);
                ElementListDisplay[i].TextAlign = ContentAlignment.MiddleCenter;
                ElementListDisplay[i].Font = new Font(ElementListDisplay[i].Font.FontFamily, 10, FontStyle.Regular);
                ElementListDisplay[i].BorderStyle = BorderStyle.FixedSingle;
                ElementListDisplay[i].BackColor = parent.originalColor;
                ElementListDisplay[i].Text = ElementList[i].ToString();
                this.Controls.Add(ElementListDisplay[i]);

                //2. UserInput
                UserInput.Add(new NumericUpDown());
                UserInput[i].Location = ElementListDisplay[i].Location;
                UserInput[i].AutoSize = false;
                UserInput[i].Size = ElementListDisplay[i].Size;
                UserInput[i].Minimum = 0;
                UserInput[i].Maximum = 99;
                UserInput[i].Text = ElementList[i].ToString();
                UserInput[i].Visible = false;
                this.Controls.Add(UserInput[i]);
            }
            this.MinimumSize = this.MaximumSize = this.Size = new Size(ElementListDisplay[ElementListDisplay.Count - 1].Location.X + 100,
                ElementListDisplay[ElementListDisplay.Count - 1].Location.Y + 200+20);
        }
        /// <summary>
        /// Ends any run and makes a new sorter from what the labels show. If a value is lifted out,
        /// its hidden slot first gets the lifted value back, so the list is again complete. A
        /// stopped run therefore keeps its partly sorted order rather than the original input.
        /// </summary>
        private void Restart()
        {
            for (int i = 0; i < ElementList.Count; i++)
            {
                if (chosenLabel.Visible && !ElementListDisplay[i].Visible)
                {
                    ElementListDisplay[i].Text = chosenLabel.Text;
                    ElementListDisplay[i].Visible = true;
                }
                ElementList[i] = Convert.ToInt32(ElementListDisplay[i].Text);
            }
            chosenLabel.Visible = false;
            this.ordered = false;
            NewInsertionSorter();
        }
        /// <summary>
        /// Builds a sorter over the shared ElementList and resets the playback state. All three
        /// handlers are subscribed here, so every sorter the form uses has its events wired.
        /// </summary>
        private void NewInsertionSorter()
        {
            insertionSorter = new InsertionSorter(this.ElementList);
            insertionSorter.RoundEnded += new RoundEnd(insertionSorter_RoundEnded);
            insertionSorter.IndexChanged += new IndexChange(insertionSorter_IndexChanged);
            insertionSorter.Completed += new Complete(insertionSorter_Completed);
            State = "Begin";
            ordered = false;
            insertTo = 0;
            chosen = 0;
        }
        #region Input creation
        /// <summary>
        /// Refills the list with new random values from 0 to 98, one per label, and restarts. The
        /// labels are updated here because Restart reads the values back from them.
        /// </summary>
        private void RandomInput_button_Click(Object sender, EventArgs e)
        {
            ElementList.Clear();
            Random rndm = new Random(System.DateTime.Now.Millisecond);
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                ElementList.Add(rndm.Next(99));
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }
        private void growInput_button_Click(Object sender, EventArgs e)
        {
            ElementList.Clear();
            Random rndm = new Random(System.DateTime.Now.Millisecond);
            // base_ is 99 divided by the count with integer division, e.g. 99 / 10 = 9.
            int base_ = 99 / ElementListDisplay.Count;
            int max_ = 0;
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                // Builds a non-decreasing sequence: each step adds Next((i+1)*base_ - max_), so
                // after step i max_ stays below (i+1)*base_ and never drops. With 10 values base_
                // is 9, step 0 gives 0 to 8, and if that is 5, step 1 adds Next(13) for a value of
                // 5 to 17.
                max_ = max_ + rndm.Next((base_ + (i * base_ - max_)));
                ElementList.Add(max_);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }
        /// <summary>
        /// Mirror of growInput_button_Click. min_ starts at 99 and drops by Next((i+1)*base_ - (99
        /// - min_)), so the total drop after step i stays below (i+1)*base_ and values never rise.
        /// With 10 values base_ is 9 and the first value falls between 91 and 99.
        /// </summary>
        private void degradeInput_button_Click(Object sender, EventArgs e)
        {
            ElementList.Clear();
            Random rndm = new Random(System.DateTime.Now.Millisecond);
            int base_ = 99 / ElementListDisplay.Count;
            int min_ = 99;
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                min_ = min_ - rndm.Next((base_ + (i * base_ - (99 - min_))));
                ElementList.Add(min_);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }
        /// <summary>
        /// Toggles an edit mode keyed on the button's text. The first click swaps labels for
        /// spinners and disables every other input and playback control. OK copies the spinner
        /// values back to the labels and the list, re-enables those controls and restarts.
        /// </summary>
        private void UserInput_button_Click(Object sender, EventArgs e)
        {
            if (UserInput_button.Text == "Input megadása")
            {
                RandomInput_button.Enabled = false;
                growInput_button.Enabled = degradeInput_button.Enabled = false;
                NextStep_button.Enabled = false;
                inputSize.Enabled = false;
                timerValue.Enabled = false;
                timedStart_button.Enabled = false;
                for (int i = 0; i < UserInput.Count; i++)
                {
                    ElementListDisplay[i].Visible = false;
                    UserInput[i].Value = Convert.ToDecimal(ElementListDisplay[i].Text);
                    UserInput[i].Visible = true;
                }
                UserInput_button.Text = "OK";
            }
            else if (UserInput_button.Text == "OK")
            {
                for (int i = 0; i < UserInput.Count; i++)
                {
                    ElementListDisplay[i].Text = Convert.ToInt32(UserInput[i].Value).ToString();
                    ElementList[i] = Convert.ToInt32(UserInput[i].Value);
                    UserInput[i].Visible = false;
                    ElementListDisplay[i].Visible = true;
                }
                this.UserInput_button.Text = "Input megadása";
                RandomInput_button.Enabled = true;
                growInput_button.Enabled = degradeInput_button.Enabled = true;
                NextStep_button.Enabled = true;
                inputSize.Enabled = true;
                timerValue.Enabled = true;
                timedStart_button.Enabled = true;
                Restart();
            }
        }
        /// <summary>
        /// Trackbar value v sets the interval to v/10 seconds: 3 gives 300 ms and shows 0.3. The
        /// trackbar stays enabled during playback, so this can change the speed of a running timer.
        /// </summary>
        private void timerValue_ValueChanged(Object sender, EventArgs e)
        {
            timer.Interval = Convert.ToInt32((Convert.ToDouble(timerValue.Value) / 10) * 1000);
            TimerTick_value_help.Text = (Convert.ToDouble(timerValue.Value) / 10).ToString();
        }
        #endregion
        #region Playback
        /// <summary>
        /// Advances one visible move. "Insert" and "New chosen" only change labels; the other
        /// states step the sorter. For [5,3]: step 1 places 5 and lifts 3, step 2 shifts 5 right,
        /// step 3 ends the round with insertTo 0, step 4 drops 3 into slot 0, and step 5 raises
        /// Completed.
        /// </summary>
        private void NextStep()
        {
            if (State == "Insert")
            {
                this.Insert();
                if (insertionSorter.Ordered_size < ElementList.Count) State = "New chosen";
                else State = "Completed";
            }
            else if (State == "New chosen")
            {
                this.NewChosen();
                State = "Normal";
            }
            else insertionSorter.NextStep();
        }
        /// <summary>
        /// The first press of a manual run locks the input controls. Its stop button is shown only
        /// when no timed run already shows its own, which is the case when a paused timed run is
        /// continued by hand. The press after ordered becomes true reports the result and resets
        /// the form.
        /// </summary>
        private void NextStep_button_Click(Object sender, EventArgs e)
        {
            if (!this.ordered)
            {
                if (!this.UserControlStop_button.Visible)
                {
                    if (!this.TimerControlStop_button.Visible) UserControlStop_button.Visible = true;
                    NextStep_button.Text = "Következő lépés";
                    UserInput_button.Enabled = false;
                    RandomInput_button.Enabled = false;
                    growInput_button.Enabled = degradeInput_button.Enabled = false;
                    inputSize.Enabled = false;

                }
                NextStep();
            }
            else
            {
                MessageBox.Show("Az adatsor rendezett!");
                this.UserControlStop_button.Visible = false;
                // Restart rebuilds the sorter from the now sorted labels, so a new run starts on
                // sorted input.
                Restart();
                RandomInput_button.Enabled = true;
                growInput_button.Enabled = degradeInput_button.Enabled = true;
                inputSize.Enabled = true;
                timerValue.Enabled = true;
                timedStart_button.Enabled = true;
                UserInput_button.Enabled = true;
                NextStep_button.Text = "Indítás";
            }
        }
        private void UserControlStop_button_Click(Object sender, EventArgs e)
        {
            this.stop();
        }
        /// <summary>
        /// Toggles between starting and pausing the timer, keyed on the button's text. Pausing
        /// leaves the run in place and re-enables the manual step button, so the run can be
        /// continued by clicks.
        /// </summary>
        private void timedStart_button_Click(Object sender, EventArgs e)
        {
            if (timedStart_button.Text == "Indítás")
            {
                NextStep_button.Enabled = false;
                NextStep_button.Text = "Következő lépés";
                UserInput_button.Enabled = false;
                RandomInput_button.Enabled = false;
                growInput_button.Enabled = degradeInput_button.Enabled = false;
                inputSize.Enabled = false;
                timedStart_button.Text = "Szünet";
                // A manual run that is already showing its stop button keeps it, so only one stop
                // button is ever visible.
                if (!this.UserControlStop_button.Visible) TimerControlStop_button.Visible = true;
                timer.Interval = Convert.ToInt32((Convert.ToDouble(timerValue.Value) / 10) * 1000);
                timer.Start();
            }
            else if (timedStart_button.Text == "Szünet")
            {
                timer.Stop();
                timedStart_button.Text = "Indítás";
                NextStep_button.Enabled = true;
            }
        }
        /// <summary>
        /// Each tick performs one NextStep. The tick after completion stops the timer first, so no
        /// further ticks arrive while the modal message is open.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!ordered) NextStep();
            else
            {
                this.stop();
                MessageBox.Show("Az adatsor rendezett!");
            }
        }
        private void TimerControlStop_button_Click(Object sender, EventArgs e)
        {
            this.stop();
        }
        /// <summary>
        /// Shared end of a run, reached from either stop button or a finished timed run. It halts
        /// the timer, restores any lifted value through Restart and returns every control and
        /// caption to its idle state.
        /// </summary>
        private void stop()
        {
            this.TimerControlStop_button.Visible = false;
            this.UserControlStop_button.Visible = false;
            timer.Stop();
            Restart();
            RandomInput_button.Enabled = true;
            growInput_button.Enabled = degradeInput_button.Enabled = true;
            inputSize.Enabled = true;
            timerValue.Enabled = true;
            timedStart_button.Enabled = true;
            NextStep_button.Enabled = true;
            UserInput_button.Enabled = true;
            NextStep_button.Text = "Indítás";
            this.timedStart_button.Text = "Indítás";
        }
        #endregion
        #region Events
        /// <summary>
        /// The sorter raises this after placing a value but before moving current_index on, so
        /// Current_index here is still the slot the value went into. In "Begin" the first round
        /// only places element 0, so the next value is lifted at once. In "Normal" the slot is
        /// saved for the "Insert" step.
        /// </summary>
        private void insertionSorter_RoundEnded(Object sender, RoundEndEventArgs e)
        {
            if (State == "Begin" && (insertionSorter.Ordered_size < ElementList.Count))
            {
                NewChosen();
                State = "Normal";
            }
            else if (State == "Normal")
            {
                insertTo = insertionSorter.Current_index;
                State = "Insert";
            }
        }
        /// <summary>
        /// Each shift in the sorter moves one label right, and the lifted label follows
        /// horizontally above the hidden slot.
        /// </summary>
        private void insertionSorter_IndexChanged(Object sender, IndexChangeEventArgs e)
        {
            ShiftRight(e.Left_index);
            chosenLabel.Location = new Point(ElementListDisplay[e.Left_index].Location.X, chosenLabel.Location.Y);
        }
        private void insertionSorter_Completed(Object sender, CompleteEventArgs e)
        {
            this.ordered = true;
        }
        #endregion
        #region DisplayList functionality
        /// <summary>
        /// Lifts the first unsorted value, at index Ordered_size, into chosenLabel 50 px above its
        /// slot and hides that slot's label. This leaves the gap that ShiftRight moves left and
        /// Insert fills.
        /// </summary>
        private void NewChosen()
        {
            chosen++;
            chosenLabel.Location = new Point(ElementListDisplay[insertionSorter.Ordered_size].Location.X,
                 ElementListDisplay[insertionSorter.Ordered_size].Location.Y-50);

            chosenLabel.Text = ElementListDisplay[insertionSorter.Ordered_size].Text;
            chosenLabel.Visible = true;
            
            ElementListDisplay[insertionSorter.Ordered_size].Visible = false;
        }
        /// <summary>
        /// Copies the text one place right, shows the label at index+1 and hides the one at index,
        /// which moves the gap one place left.
        /// </summary>
        private void ShiftRight(int index)
        {
            ElementListDisplay[index + 1].Text = ElementListDisplay[index].Text;
            ElementListDisplay[index + 1].Visible = true; ElementListDisplay[index].Visible = false;
        }
        /// <summary>
        /// Drops the lifted value into the slot saved at the end of the round, closing the gap.
        /// </summary>
        private void Insert()
        {
            ElementListDisplay[insertTo].Text = chosenLabel.Text;
            ElementListDisplay[insertTo].Visible = true;
            chosenLabel.Visible = false;
        }
        #endregion
        private void Beszuro_FormClosed(Object sender, FormClosedEventArgs e)
        {
            parent.Demonstrating = false;
        }
        /// <summary>
        /// Pauses the timer while asking for confirmation. If the user declines, the timer is put
        /// back to running only if it was running before.
        /// </summary>
        private void Beszuro_FormClosing(Object sender, FormClosingEventArgs e)
        {
            bool recover_timer = timer.Enabled;
            timer.Stop();
            DialogResult result_ = MessageBox.Show("Biztosan be akarja zárni a bemutató ablakot?", "Bezárás",
                MessageBoxButtons.YesNo);
            if (result_ == DialogResult.No)
            {
                timer.Enabled = recover_timer;
                e.Cancel = true;
            }
            else e.Cancel = false;
        }
        #endregion

        #endregion

        #region Derived methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                // The arrow images hold their files open, and the background bitmap its memory.
                growInput_button.BackgroundImage.Dispose();
                degradeInput_button.BackgroundImage.Dispose();
                bitmap.Dispose();
            }
        }
        /// <summary>
        /// Sets the base form properties and hooks the closing events. The ClientSize set here is
        /// replaced once GenerateLabels fixes the form size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 411);
            this.Name = "Beszuro";
            this.Text = "Beszúró rendezés";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Beszuro_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Beszuro_FormClosing);

            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Steps insertion sort one comparison at a time on the list it is given, writing into that
    /// list directly, and reports progress through its three events.
    /// </summary>
    class InsertionSorter : SortDemonstration
    {
        #region Attributes
        private List<int> elements;
        /// <summary>
        /// Slot the chosen value currently occupies as it moves left.
        /// </summary>
        private int current_index;
        /// <summary>
        /// Number of leading elements already sorted; the value at this index is the next one to
        /// insert.
        /// </summary>
        private int ordered_size;
        /// <summary>
        /// The value being inserted. It is held here because shifts overwrite its slot.
        /// </summary>
        private int chosen_element;
        #endregion

        #region Events
        public event RoundEnd RoundEnded;
        public event IndexChange IndexChanged;
        public event Complete Completed;
        #endregion

        #region Constructor
        /// <summary>
        /// Reads elements[0], so the list must be non-empty. The first round then places that
        /// element trivially.
        /// </summary>
        public InsertionSorter(List<int> Elements)
        {
            this.elements = Elements;
            this.current_index = 0;
            this.ordered_size = 0;
            this.chosen_element = elements[current_index];
        }
        #endregion

        #region Methods
        public int Ordered_size
        {
            get { return ordered_size; }
        }
        public int Current_index
        {
            get { return current_index; }
        }
        /// <summary>
        /// Each call does one comparison. If the chosen value is at the front or not smaller than
        /// its left neighbour, it is written into its slot, the sorted prefix grows and the next
        /// value is picked. Otherwise the left neighbour is copied right and the slot moves one
        /// place left. For [5,3]: call 1 places 5, call 2 gives [5,5], call 3 writes 3 at 0 giving
        /// [3,5], and call 4 raises Completed. Because the test uses &lt;=, equal values keep their
        /// input order.
        /// </summary>
        public override void NextStep()
        {
            if (this.ordered_size < elements.Count)
            {
                if (current_index <= 0 || elements[current_index - 1] <= chosen_element)
                {
                    elements[current_index] = chosen_element;
                    ordered_size++;
                    // Raised before current_index is reset, so a listener reading Current_index
                    // gets the slot just filled.
                    OnRoundEnded(new RoundEndEventArgs(this.current_index));
                    current_index = ordered_size;
                    // Picks the next value only while one remains, so the index never runs past
                    // the end.
                    if (ordered_size < elements.Count) chosen_element = elements[ordered_size];
                }
                else
                {
                    elements[current_index] = elements[current_index - 1];
                    current_index--;
                    OnIndexChanged(new IndexChangeEventArgs(current_index, current_index + 1));
                }
            }
            else
            {
                // Raised on every call once everything is sorted, not only on the first.
                OnCompleted(new CompleteEventArgs(0));
            }
        }
        #endregion

        #region Protected and private methods
        /// <summary>
        /// Beszuro subscribes all three events in NewInsertionSorter right after constructing the
        /// sorter.
        /// </summary>
        protected virtual void OnRoundEnded(RoundEndEventArgs e)
        {
            RoundEnded(this, e);
        }
        protected virtual void OnIndexChanged(IndexChangeEventArgs e)
        {
            IndexChanged(this, e);
        }
        protected virtual void OnCompleted(CompleteEventArgs e)
        {
            Completed(this, e);
        }
        #endregion
    }
}
