/*
 * Runs an interactive, step-by-step heap sort demonstration in a window whose controls are all
 * built in code. The values sit in a list, each value is shown by a label laid out as a binary
 * tree, and a HeapSorter built over that list is advanced one call at a time. Apart from colouring
 * labels and updating the index boxes, the sorter's event handlers only set the flags compareNums,
 * willSwap, newResult and ordered. Each later NextStep call, from the step button or the timer,
 * shows one pending flag and clears it; only when no flag is pending is the sorter advanced again.
 * Input changes rewrite the tree labels and rebuild the sorter: a new size goes through
 * GenerateList, and random, rising, falling or typed input goes through Restart, which stop also
 * uses. Tree connectors and menu separator lines are drawn into a bitmap that the Paint handler
 * copies onto the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Rendezesek
{
    public partial class Kupac : Form
    {
        /// <summary>
        /// Owning window. It supplies the label colours (originalColor, selectedColor1,
        /// selectedColor2, resultColor) and prepares the drawing bitmap. Its Demonstrating flag is
        /// set while this form is open and cleared in Kupac_FormClosed.
        /// </summary>
        private Kezdo parent;

        /// <summary>
        /// Values being sorted, in heap array order. Index i matches ElementListDisplay[i] and
        /// UserInput[i], and this same list instance is handed to every new HeapSorter.
        /// </summary>
        private List<int> ElementList;
        private HeapSorter heapSorter;

        /// <summary>
        /// Pending-step flags, each set by one sorter event handler and consumed by NextStep:
        /// willSwap by NumbersSwapped, compareNums by NumsCompared, ordered by Completed and
        /// newResult by RoundEnded. NextStep checks compareNums first, then willSwap, then ordered.
        /// </summary>
        private bool willSwap;
        private bool compareNums;
        private bool ordered;
        private bool newResult;

        /// <summary>
        /// Zero-based positions taken from the last NumsCompared event. RoundEnded also overwrites
        /// parent_index, and the swap step in NextStep uses it as one end of the exchange.
        /// </summary>
        private int left_index;
        private int right_index;
        private int parent_index;
        /// <summary>
        /// Number of result cells already filled. Cells fill from the right, so the next one is
        /// ResultDisplay[Count - numbers_ordered - 1].
        /// </summary>
        private int numbers_ordered; 

        /// <summary>
        /// One tree label per value, placed by GenerateLabels. Their Text is what the swap step
        /// exchanges and what Restart reads back as the next input.
        /// </summary>
        private List<Label> ElementListDisplay;
        /// <summary>
        /// Sorted-output cells, one per value. They fill right to left as rounds end; cell 0 is
        /// filled only in NextStep's final branch.
        /// </summary>
        private List<Label> ResultDisplay;
        /// <summary>
        /// One spinner per tree label, placed over it and hidden except while UserInput_button is
        /// in its OK state.
        /// </summary>
        private List<NumericUpDown> UserInput;
        /// <summary>
        /// Grey that marks positions already taken out of the heap. Highlight resets in NextStep
        /// and NumsCompared skip labels of this colour, so sorted positions stay grey.
        /// </summary>
        private Color orderedItemsColor;

        /// <summary>
        /// Off-screen image holding the tree connectors and menu lines. It is prepared in
        /// GenerateLabels by parent.InitializeBitmap and copied to the form on every Paint.
        /// </summary>
        private Bitmap bitmap;

        /// <summary>
        /// Order matters here. inputSize and Result_helper must exist before GenerateList and
        /// GenerateLabels, which read inputSize.Value and position Result_helper. GenerateLabels
        /// also fixes the form size that the right-aligned index boxes are measured from later.
        /// </summary>
        public Kupac(Kezdo parent_)
        {
            parent = parent_;
            // Stays true while the demonstration is open; Kupac_FormClosed sets it back to false.
            parent.Demonstrating = true;

            ElementList = new List<int>();
            ElementListDisplay = new List<Label>();
            ResultDisplay = new List<Label>();
            UserInput = new List<NumericUpDown>();

            InitializeComponent();

            // All drawing goes into bitmap, and this handler copies it onto the form so the lines
            // survive repaints.
            Paint += new PaintEventHandler(Tree_Paint);

            AutoSize = false;

            orderedItemsColor = Color.DarkGray;

            // Created before the other controls because GenerateList reads its Value. Its 2–31
            // range and its ValueChanged handler are attached further down, so setting 15 here
            // does not trigger a rebuild.
            inputSize = new NumericUpDown();
            inputSize.Value = 15;

            // Created early because GenerateLabels positions it under the tree; it is styled and
            // added to the form further down.
            Result_helper = new Label();

            GenerateList();
            GenerateLabels();

            UserInput_button = new Button();
            UserInput_button.Location = new Point(15, 25);
            UserInput_button.AutoSize = false;
            UserInput_button.Size = new Size(115, 23);
            UserInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            UserInput_button.Text = "Input megadása";
            UserInput_button.Click += new EventHandler(UserInput_button_Click);
            this.Controls.Add(UserInput_button);


            RandomInput_button = new Button();
            RandomInput_button.Location = new Point(UserInput_button.Location.X, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            RandomInput_button.AutoSize = false;
            RandomInput_button.Size = UserInput_button.Size;
            RandomInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            RandomInput_button.Text = "Véletlenszerű input";
            RandomInput_button.Click += new EventHandler(RandomInput_button_Click);
            this.Controls.Add(RandomInput_button);


            growInput_button = new Button();
            growInput_button.AutoSize = false;
            // Narrow arrow buttons to the right of RandomInput_button. They fill the tree with
            // rising (growInput) or falling (degradeInput) values.
            growInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            growInput_button.Location = new Point(RandomInput_button.Location.X + RandomInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            growInput_button.BackgroundImage = new Bitmap("nyil_fel.jpg");
            this.Controls.Add(growInput_button);
            growInput_button.Click += new EventHandler(growInput_button_Click);

            degradeInput_button = new Button();
            degradeInput_button.AutoSize = false;
            degradeInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            degradeInput_button.Location = new Point(growInput_button.Location.X + growInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            degradeInput_button.BackgroundImage = new Bitmap("nyil_le.jpg");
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
            // 31 fills exactly five tree levels (1 + 2 + 4 + 8 + 16), and SizeCorrection handles
            // crowding on that fifth level.
            inputSize.Minimum = 2;
            inputSize.Maximum = 31;
            this.Controls.Add(inputSize);
            // Any new size discards and rebuilds all tree, spinner and result controls through
            // inputSize_ValueChanged.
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
            // Hidden until a run starts. NextStep_button_Click shows this one and
            // timedStart_button_Click shows TimerControlStop_button, each only if the other is
            // hidden, so at most one stop button is visible.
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
            // Track positions 1–10 map to tick intervals of 0.1–1.0 seconds in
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

            // Created before timerValue.Value is assigned below, because timerValue_ValueChanged
            // writes timer.Interval.
            timer = new Timer();
            timer.Tick += new EventHandler(timer_Tick);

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

            Result_helper.AutoSize = false;
            Result_helper.Size = new Size(100, 30);
            Result_helper.Font = new Font(Result_helper.Font.FontFamily, 10, FontStyle.Bold);
            Result_helper.BackColor = Color.Transparent;
            Result_helper.Text = "Eredmény:";
            this.Controls.Add(Result_helper);


            parent_label = new Label();
            parent_label.AutoSize = false;
            parent_label.Size = new Size(23, 18);
            // Uses the form width fixed in GenerateLabels. With a width of 1100 the box lands at x
            // = 1100 − 23 − 50 = 1027, and the help text and child boxes are aligned to it.
            parent_label.Location = new Point(Size.Width - parent_label.Size.Width - 50, 15);
            parent_label.TextAlign = ContentAlignment.MiddleCenter;
            parent_label.BorderStyle = BorderStyle.FixedSingle;
            parent_label.BackColor = Color.Transparent;
            this.Controls.Add(parent_label);

            parent_help = new Label();
            parent_help.AutoSize = false;
            parent_help.Size = new Size(80, 20);
            parent_help.Location = new Point(parent_label.Location.X - parent_help.Size.Width - 3, parent_label.Location.Y);
            parent_help.TextAlign = ContentAlignment.MiddleLeft;
            parent_help.BackColor = Color.Transparent;
            parent_help.Font = new Font(parent_help.Font.FontFamily, 8, FontStyle.Bold);
            parent_help.Text = "Szülő:";
            this.Controls.Add(parent_help);


            leftChild_label = new Label();
            leftChild_label.AutoSize = false;
            leftChild_label.Size = parent_label.Size;
            leftChild_label.Location = new Point(parent_label.Location.X, parent_label.Location.Y + leftChild_label.Size.Height + 5);
            leftChild_label.TextAlign = ContentAlignment.MiddleCenter;
            leftChild_label.BorderStyle = BorderStyle.FixedSingle;
            leftChild_label.BackColor = Color.Transparent;
            this.Controls.Add(leftChild_label);

            leftChild_help = new Label();
            leftChild_help.AutoSize = false;
            leftChild_help.Size = parent_help.Size;
            leftChild_help.Location = new Point(parent_help.Location.X, parent_label.Location.Y + leftChild_help.Size.Height + 3);
            leftChild_help.TextAlign = ContentAlignment.MiddleLeft;
            leftChild_help.BackColor = Color.Transparent;
            leftChild_help.Font= new Font(parent_help.Font.FontFamily, 8, FontStyle.Bold);
            leftChild_help.Text = "Bal gyerek:";
            this.Controls.Add(leftChild_help);


            rightChild_label = new Label();
            rightChild_label.AutoSize = false;
            rightChild_label.Size = parent_label.Size;
            rightChild_label.Location = new Point(parent_label.Location.X, leftChild_label.Location.Y + rightChild_label.Size.Height + 5);
            rightChild_label.TextAlign = ContentAlignment.MiddleCenter;
            rightChild_label.BorderStyle = BorderStyle.FixedSingle;
            rightChild_label.BackColor = Color.Transparent;
            this.Controls.Add(rightChild_label);

            rightChild_help = new Label();
            rightChild_help.AutoSize = false;
            rightChild_help.Size = parent_help.Size;
            rightChild_help.Location = new Point(parent_help.Location.X, leftChild_help.Location.Y + rightChild_help.Size.Height + 3);
            rightChild_help.TextAlign = ContentAlignment.MiddleLeft;
            rightChild_help.BackColor = Color.Transparent;
            rightChild_help.Font = new Font(parent_help.Font.FontFamily, 8, FontStyle.Bold);
            rightChild_help.Text = "Jobb gyerek:";
            this.Controls.Add(rightChild_help);


            // Must come after GenerateList because it reads heapSorter.Current_lower_index.
            RefreshLabels();

            // Reads the positions of the controls created above and draws into the bitmap prepared
            // in GenerateLabels, so it must come after both.
            DrawMenuLine();
            Refresh();
        }

        /// <summary>
        /// Appends inputSize.Value random values from 0 to 98 (Random.Next(99) excludes 99), then
        /// builds a fresh HeapSorter over the list and resets the step state. Because it appends,
        /// ElementList must already be empty; inputSize_ValueChanged clears it first.
        /// </summary>
        private void GenerateList()
        {
            // Seeded from the current millisecond, so two generators created within the same
            // millisecond give the same sequence.
            Random r = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < inputSize.Value; i++)
                ElementList.Add(r.Next(99));

            heapSorter = new HeapSorter(ElementList);
            // The display reacts to the sorter only through these events, so they are attached
            // before heapSorter.NextStep is ever called.
            heapSorter.NumbersSwapped += new SwapNumbers(heapSorter_NumbersSwapped);
            heapSorter.RoundEnded += new RoundEnd(heapSorter_RoundEnded);
            heapSorter.Completed += new Complete(heapSorter_Completed);
            heapSorter.NumsCompared += new CompareNums(heapSorter_NumsCompared);
            parent_index = right_index = left_index = numbers_ordered = 0;
            newResult = false;
            willSwap = false;
            ordered = false;
        }

        /// <summary>
        /// Lays the values out as a complete binary tree. Level k holds up to 2^(k−1) labels,
        /// filled left to right in array order, so the label at index i is drawn under
        /// ParentIndexSearch(i). Each label gets a hidden spinner at the same spot. After that, the
        /// method builds the result row, fixes the form size, prepares the bitmap and draws the
        /// connectors.
        /// </summary>
        private void GenerateLabels()
        {
            int treeWidth = 1500;
            int levelHeight = 50;
            int line = 1;
            int level = 1;
            // The level count is floor(log2 n) + 1. For 15 values, log2 15 ≈ 3.9, which gives 4
            // levels of 1, 2, 4 and 8 labels.
            for (int i = 0; i < Math.Floor(Math.Log(ElementList.Count, 2)) + 1; i++)
            {
                for (int j = 0; j < line; j++)
                {
                    // Stops once every value has a label, so the last level may be only partly
                    // filled.
                    if (ElementListDisplay.Count < ElementList.Count)
                    {
                        ElementListDisplay.Add(new Label());
                        ElementListDisplay[ElementListDisplay.Count - 1].AutoSize = false;
                        ElementListDisplay[ElementListDisplay.Count - 1].Size = new Size(60, 25);
                        // Centres the j-th label of a level in a slot of width treeWidth /
                        // (2·line). On level 2 the slot is 375 px, so j = 0 gives (0 + 375) / 2 =
                        // 187 and j = 1 gives (375 + 750) / 2 = 562. Both are then shifted right
                        // by 190 for the menu column and placed at y = 50·level; the root ends up
                        // at x 565, y 50.
                        int val = (j * (treeWidth / (line * 2)) + (j + 1) * (treeWidth / (line * 2))) / 2;
                        ElementListDisplay[ElementListDisplay.Count - 1].Location = new Point(val + 190, levelHeight * level);
                        ElementListDisplay[ElementListDisplay.Count - 1].BorderStyle = BorderStyle.FixedSingle;
                        ElementListDisplay[ElementListDisplay.Count - 1].TextAlign = ContentAlignment.MiddleCenter;
                        ElementListDisplay[ElementListDisplay.Count - 1].Font = new Font(ElementListDisplay[ElementListDisplay.Count - 1].Font.FontFamily, 10, FontStyle.Regular);
                        ElementListDisplay[ElementListDisplay.Count - 1].Text = ElementList[ElementListDisplay.Count - 1].ToString();
                        ElementListDisplay[ElementListDisplay.Count - 1].BackColor = parent.originalColor;
                        this.Controls.Add(ElementListDisplay[ElementListDisplay.Count - 1]);


                        // Spinner for typed input, with the same size and place as the label and a
                        // range of 0–99. UserInput_button_Click swaps visibility between the label
                        // and the spinner.
                        UserInput.Add(new NumericUpDown());
                        UserInput[ElementListDisplay.Count - 1].AutoSize = false;
                        UserInput[ElementListDisplay.Count - 1].Size = ElementListDisplay[ElementListDisplay.Count - 1].Size;
                        UserInput[ElementListDisplay.Count - 1].Location = ElementListDisplay[ElementListDisplay.Count - 1].Location;
                        UserInput[ElementListDisplay.Count - 1].Minimum = 0;
                        UserInput[ElementListDisplay.Count - 1].Maximum = 99;
                        this.Controls.Add(UserInput[ElementListDisplay.Count - 1]);
                        UserInput[ElementListDisplay.Count - 1].Visible = false;
                    }
                }
                line = line * 2;
                level++;
            }


            // Runs before DrawTree so the connectors meet the corrected sizes and positions of
            // fifth-level labels.
            SizeCorrection();




            int resultX = 70;
            int resultY = ElementListDisplay[ElementListDisplay.Count - 1].Location.Y + 100;

            Size sz = new Size();
            sz.Height = ElementListDisplay[0].Size.Height;
            // With 16 or more values the result cells are half width (30 px) so the row fits. With
            // 15 values, cells of 60 px plus 1 px gaps run from x 70 to about 984.
            if (ElementListDisplay.Count >= 16)
            {
                sz.Width = ElementListDisplay[0].Size.Width / 2;
            }
            else
            {
                sz.Width = ElementListDisplay[0].Size.Width;
            }

            // The result row sits at a fixed height: the heading at y 320 and the cells 30 px
            // lower at 350.
            resultY = 320;

            Result_helper.Location = new Point(resultX - 25, resultY);
            for (int i = 0; i < ElementList.Count; i++)
            {
                ResultDisplay.Add(new Label());
                ResultDisplay[i].AutoSize = false;
                ResultDisplay[i].Size = sz;
                ResultDisplay[i].Location = new Point(resultX, resultY + 30);
                resultX += ResultDisplay[i].Size.Width + 1;
                ResultDisplay[i].TextAlign = ContentAlignment.MiddleCenter;
                ResultDisplay[i].Font = new Font(ResultDisplay[i].Font.FontFamily, 10, FontStyle.Regular);
                ResultDisplay[i].BackColor = parent.resultColor;
                this.Controls.Add(ResultDisplay[i]);
            }

            // The width is fixed at 1100 and the height follows from the result row: 350 + 25 + 80
            // = 455. Setting minimum and maximum to the same size stops the user from resizing the
            // window.
            MaximumSize = MinimumSize = Size = new Size(1100, ResultDisplay[0].Location.Y + ResultDisplay[0].Size.Height + 80);
            // The owner prepares bitmap for this form here. DrawTree draws onto it immediately,
            // and callers draw the menu lines afterwards.
            parent.InitializeBitmap(ref bitmap, this);
            DrawTree();
            Refresh();
        }

        /// <summary>
        /// Only the fifth level (indices 15 and up) can crowd, because 16 slots of 1500 / 32 = 46
        /// px are narrower than 60 px labels. If label 15's x plus a label width reaches label 16's
        /// x, every fifth-level label is halved to 30 px and moved right 15 px so its centre stays
        /// put. For example, x 213 and 259 become 228 and 274, still centred at 243 and 289.
        /// </summary>
        private void SizeCorrection()
        {
            // Needs at least 17 labels because the overlap test compares labels 15 and 16.
            if (ElementListDisplay.Count >= 17)
            {
                if (ElementListDisplay[15].Location.X + ElementListDisplay[16].Width >= ElementListDisplay[16].Location.X)
                    for (int i = 15; i < ElementListDisplay.Count; i++)
                    {
                        ElementListDisplay[i].Size = new Size(ElementListDisplay[0].Width / 2, ElementListDisplay[0].Height);
                        ElementListDisplay[i].Location = new Point(ElementListDisplay[i].Location.X + ElementListDisplay[i].Size.Width / 2, ElementListDisplay[i].Location.Y);
                    }
            }
        }

        /// <summary>
        /// Throws away every per-value control and rebuilds them for the new size. Controls are
        /// disposed so they leave the form before their lists are cleared, and ElementList is
        /// cleared because GenerateList appends. The menu lines are redrawn last, after
        /// GenerateLabels has prepared the bitmap and drawn the tree.
        /// </summary>
        private void inputSize_ValueChanged(object sender, EventArgs e)
        {
            ElementList.Clear();

            for (int i = 0; i < ElementListDisplay.Count; i++)
                ElementListDisplay[i].Dispose();

            for (int i = 0; i < UserInput.Count; i++)
                UserInput[i].Dispose();

            for (int i = 0; i < ResultDisplay.Count; i++)
                ResultDisplay[i].Dispose();

            ElementListDisplay.Clear();
            UserInput.Clear();
            ResultDisplay.Clear();

            GenerateList();
            GenerateLabels();

            DrawMenuLine();
        }

        /// <summary>
        /// Draws grey separator lines into bitmap. Beside each menu section it draws a vertical
        /// line at x = 15 + 115 + 60 = 190, with a horizontal line under the section running back
        /// to x 30, and it frames the parent/child boxes. It reads control positions, so it must
        /// run after those controls exist, and it calls Refresh so the new lines get painted.
        /// </summary>
        private void DrawMenuLine()
        {
            Graphics g = Graphics.FromImage(bitmap);
            Pen p = new Pen(Color.FromArgb(140, 130, 150));
            int x, y;

            x = RandomInput_button.Location.X + RandomInput_button.Size.Width + 60;
            y = inputSize.Location.Y + inputSize.Size.Height + 10;
            g.DrawLine(p, x, 40, x, y);
            g.DrawLine(p, x, y, 30, y);


            y = UserControl_help.Location.Y + UserControl_help.Size.Height;
            g.DrawLine(p, x, y, x, NextStep_button.Location.Y + NextStep_button.Size.Height + 10);
            y = NextStep_button.Location.Y + NextStep_button.Size.Height + 10;
            g.DrawLine(p, x, y, 30, y);

            y = TimerControl_help.Location.Y + TimerControl_help.Size.Height;
            g.DrawLine(p, x, y, x, timedStart_button.Location.Y + timedStart_button.Size.Height + 10);
            y = timedStart_button.Location.Y + timedStart_button.Size.Height + 10;
            g.DrawLine(p, x, y, 30, y);

            // The frame corner sits 20 px left of the help labels and 20 px below the last one;
            // its lines run right to 40 px short of the form width and up to the parent row.
            x = rightChild_help.Location.X - 20;
            y = rightChild_help.Location.Y + rightChild_help.Size.Height + 20;

            g.DrawLine(p, x, y, Size.Width - 40, y);
            g.DrawLine(p, x, y, x, parent_help.Location.Y + 10);

            p.Dispose();
            g.Dispose();
            Refresh();
        }

        /// <summary>
        /// For each non-root index, draws an elbow from the child to its parent. The line goes up
        /// two thirds of the label height from the child's top centre (2 × (25 / 3) = 16 px),
        /// across to the parent's centre x, then to the parent's top edge. Index 0 has no parent,
        /// so the loop starts at 1.
        /// </summary>
        private void DrawTree()
        {
            Pen p;
            Graphics g = Graphics.FromImage(bitmap);

            p = new Pen(Color.Black);

            int x, y;

            for (int i = 1; i < ElementList.Count; i++)
            {
                x = ElementListDisplay[i].Location.X + ElementListDisplay[i].Width / 2;
                y = ElementListDisplay[i].Location.Y;
                g.DrawLine(p, x, y, x, y - 2 * (ElementListDisplay[i].Height / 3));
                y -= 2 * (ElementListDisplay[i].Height / 3);
                int index = ParentIndexSearch(i);
                
                g.DrawLine(p, x, y, ElementListDisplay[index].Location.X + ElementListDisplay[index].Width / 2, y);

                x = ElementListDisplay[index].Location.X + ElementListDisplay[index].Width / 2;
                g.DrawLine(p, x, y, ElementListDisplay[index].Location.X + ElementListDisplay[index].Width / 2, ElementListDisplay[index].Location.Y);
            }

            g.Dispose();
            p.Dispose();
        }

        /// <summary>
        /// Copies the whole bitmap, at its own size, to the top-left corner; nothing else is
        /// painted here.
        /// </summary>
        private void Tree_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
        }

        /// <summary>
        /// Starts a new run from whatever the tree labels currently show. It resets colours,
        /// reloads ElementList from the label text, blanks the result row and replaces the sorter
        /// with a new HeapSorter carrying the same four handlers. RefreshLabels comes after the new
        /// sorter because it reads Current_lower_index.
        /// </summary>
        private void Restart()
        {

            for (int i = 0; i < ElementList.Count; i++)
            {
                ElementListDisplay[i].BackColor = parent.originalColor;
                // The label text decides the new input, so values moved by earlier swap steps or
                // written by the input buttons carry over.
                ElementList[i] = Convert.ToInt32(ElementListDisplay[i].Text);
                ResultDisplay[i].Text = "";
            }

            heapSorter = new HeapSorter(ElementList);
            heapSorter.NumsCompared += new CompareNums(heapSorter_NumsCompared);
            heapSorter.NumbersSwapped += new SwapNumbers(heapSorter_NumbersSwapped);
            heapSorter.RoundEnded += new RoundEnd(heapSorter_RoundEnded);
            heapSorter.Completed += new Complete(heapSorter_Completed);

            parent_index = right_index = left_index = numbers_ordered = 0;
            RefreshLabels();
            newResult = false;
            willSwap = false;
            ordered = false;
            compareNums = false;
        }
        /// <summary>
        /// Shows one-based positions in the index boxes: parent_index 0 appears as 1, and its
        /// children 1 and 2 appear as 2 and 3.
        /// </summary>
        private void RefreshLabels()
        {
            parent_label.Text = (parent_index + 1).ToString();
            leftChild_label.Text= (left_index + 1).ToString();
            // The right child is shown only while its index is not above Current_lower_index.
            // Otherwise the box is left blank, because that position is outside the part still
            // being heapified.
            if (right_index <= heapSorter.Current_lower_index)
                rightChild_label.Text = (right_index + 1).ToString();
            else
                rightChild_label.Text = "";
        }


        /// <summary>
        /// Replaces every value with a new random one from 0 to 98, keeping the current count. The
        /// values are written into the labels because Restart reads them back from there.
        /// </summary>
        private void RandomInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();
            Random r = new Random(DateTime.Now.Millisecond);

            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                ElementList.Add(r.Next(99));
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }

            Restart();
        }
        /// <summary>
        /// Builds a non-decreasing sequence with unit = 99 / n (6 for 15 values). Each step adds
        /// r.Next((i + 1)·unit − prev), which keeps value i below (i + 1)·unit, so the bound stays
        /// positive. The last value is therefore at most n·unit − 1, which is 89 for 15 values;
        /// since n is at most 31, unit is at least 3.
        /// </summary>
        private void growInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();
            Random r = new Random(DateTime.Now.Millisecond);
            int unit = 99 / ElementListDisplay.Count;
            int prev = 0;
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                // Trace with unit 6: i = 0 adds 0..5; at i = 1 with prev = 4 the bound is 12 − 4 =
                // 8, so prev becomes 4..11.
                prev += r.Next(unit + (i * unit - prev));
                ElementList.Add(prev);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }
        /// <summary>
        /// Mirror of growInput_button_Click. Here 99 − prev is the total dropped so far, and it
        /// stays below (i + 1)·unit, so the values never rise. For 15 values they start between 94
        /// and 99 and end no lower than 99 − 89 = 10.
        /// </summary>
        private void degradeInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();
            Random r = new Random(DateTime.Now.Millisecond);
            int unit = 99 / ElementListDisplay.Count;
            int prev = 99;
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                prev -= r.Next(unit + (i * unit - (99 - prev)));
                ElementList.Add(prev);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }
        /// <summary>
        /// Two-state toggle keyed on the button text. The first press locks the other input and run
        /// controls and swaps each tree label for its spinner, preloaded with the label's value.
        /// The OK press copies the spinner values back into the labels and ElementList, unlocks the
        /// controls and calls Restart so a new sorter uses them.
        /// </summary>
        private void UserInput_button_Click(object sender, EventArgs e)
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
                    UserInput[i].Value = Convert.ToDecimal (ElementListDisplay[i].Text);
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
                UserInput_button.Text = "Input megadása";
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
        /// Maps track value v to an interval of v / 10 seconds, so v = 3 gives 300 ms and the text
        /// 0.3. The text is formatted with the current culture's decimal separator.
        /// </summary>
        private void timerValue_ValueChanged(object sender, EventArgs e)
        {
            timer.Interval = Convert.ToInt32(Convert.ToDouble(timerValue.Value) / 10 * 1000);
            TimerTick_value_help.Text = (Convert .ToDouble(timerValue.Value) / 10).ToString();
        }

        /// <summary>
        /// Performs one visible step. A pending comparison colours the labels at heapSorter.Max_ind
        /// and parent_index with selectedColor2. A pending swap exchanges those two label texts
        /// and, after a round end, copies the parent-position text into the next result cell from
        /// the right. Only when nothing is pending is the previous highlight cleared and the sorter
        /// advanced, which raises events that set new flags; once ordered is set, the final branch
        /// runs instead.
        /// </summary>
        private void NextStep()
        {
            if (compareNums)
            {
                ElementListDisplay[heapSorter.Max_ind].BackColor = ElementListDisplay[parent_index].BackColor = parent.selectedColor2;
                compareNums = false;
            }
            else if (willSwap)
            {
                int index = heapSorter.Max_ind;
                string temp;
                temp= ElementListDisplay[index].Text;
                ElementListDisplay[index].Text = ElementListDisplay[parent_index].Text;
                ElementListDisplay[parent_index].Text = temp;
                willSwap = false;
                if(newResult)
                {
                    // For 15 values the first finished round fills cell 14, the next fills cell
                    // 13, and so on.
                    ResultDisplay[ResultDisplay.Count - numbers_ordered - 1].Text = ElementListDisplay[parent_index].Text;
                    numbers_ordered++;
                    newResult = false;
                }
            }
            else if (!ordered)
            {

                // Clears the highlight left by the previous NumsCompared, except on grey sorted
                // positions. The right child is bounds-checked because its index can lie past the
                // last value.
                if (ElementListDisplay[left_index].BackColor != orderedItemsColor)
                    ElementListDisplay[left_index].BackColor = parent.originalColor;
                if (ElementListDisplay[parent_index].BackColor != orderedItemsColor)
                    ElementListDisplay[parent_index].BackColor = parent.originalColor;
                if (right_index < ElementListDisplay.Count)
                    if (ElementListDisplay[right_index].BackColor != orderedItemsColor)
                        ElementListDisplay[right_index].BackColor = parent.originalColor;

                heapSorter.NextStep();
            }
            else
            {
                // Cell 0 is filled only here, and the emptiness check stops the root value being
                // written again when this branch runs more than once.
                if(ResultDisplay[0].Text == "")
                    ResultDisplay[0].Text = ElementListDisplay[0].Text;
                MessageBox.Show("Az adatsor rendezett!");
            }
        }

        /// <summary>
        /// The first press of a run, when the manual stop button is still hidden, switches the form
        /// into running mode. The button text becomes 'Következő lépés', input controls are locked,
        /// and the manual stop button is shown unless a timed run already shows its own. Every
        /// press then performs one NextStep.
        /// </summary>
        private void NextStep_button_Click(object sender, EventArgs e)
        {
            if (!ordered)
            {
                if (!UserControlStop_button.Visible)
                {
                    if (!TimerControlStop_button.Visible)
                        UserControlStop_button.Visible = true;
                    NextStep_button.Text = "Következő lépés";
                    UserInput_button.Enabled = false;
                    RandomInput_button.Enabled = false;
                    growInput_button.Enabled = degradeInput_button.Enabled = false;
                    inputSize.Enabled = false;
                }
            }
            NextStep();
        }

        private void UserControlStop_button_Click(object sender, EventArgs e)
        {
            stop();
        }

        /// <summary>
        /// Start/pause toggle keyed on the button text. Start locks manual stepping and input,
        /// shows the timed stop button unless the manual one is showing, re-reads the interval from
        /// timerValue and starts the timer. Pause stops the timer and re-enables the step button,
        /// so the run can continue by hand.
        /// </summary>
        private void timedStart_button_Click(object sender, EventArgs e)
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
                if (!UserControlStop_button.Visible)
                    TimerControlStop_button.Visible = true;
                timer.Interval = Convert.ToInt32(Convert.ToDouble(timerValue.Value) / 10 * 1000);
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
        /// Advances one step per tick until Completed sets ordered. After that, the timer is
        /// stopped first, because the message box in NextStep keeps the message loop running and
        /// ticks would keep arriving. NextStep then runs twice more, each call taking the first
        /// branch that applies in its order.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!ordered)
                NextStep();
            else
            {
                timer.Stop();
                NextStep();
                NextStep();
            }
        }

        private void TimerControlStop_button_Click(object sender, EventArgs e)
        {
            stop();
        }

        /// <summary>
        /// Ends a run from either stop button. It hides both stop buttons and stops the timer, then
        /// Restart rebuilds the sorter from the current label texts. Finally it re-enables every
        /// control and restores both start texts.
        /// </summary>
        private void stop()
        {
            TimerControlStop_button.Visible = false;
            UserControlStop_button.Visible = false;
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
            timedStart_button.Text = "Indítás";
        }

        /// <summary>
        /// Records the three positions being compared and updates the index boxes. It colours the
        /// children with selectedColor1, skipping grey sorted labels and checking that the right
        /// child exists. Setting compareNums makes the next NextStep colour Max_ind and the parent.
        /// </summary>
        private void heapSorter_NumsCompared(object sender, CompareNumsEventArgs e)
        {
            left_index = e.Left_index;
            right_index = e.Right_index;
            parent_index = e.Parent_index;
            RefreshLabels();
            if (ElementListDisplay[left_index].BackColor != orderedItemsColor)
                ElementListDisplay[left_index].BackColor = parent.selectedColor1;
            if (right_index < ElementListDisplay.Count)
                if (ElementListDisplay[right_index].BackColor != orderedItemsColor)
                    ElementListDisplay[right_index].BackColor = parent.selectedColor1;


            compareNums = true;
        }
        /// <summary>
        /// After this, NextStep no longer advances the sorter; it only finishes pending steps and
        /// fills the final result cell.
        /// </summary>
        private void heapSorter_Completed(object sender, CompleteEventArgs e)
        {
            ordered = true;
        }
        /// <summary>
        /// Greys position e.Index and makes it parent_index, so the next swap step exchanges
        /// Max_ind's label with it. newResult makes that swap also copy this position's new text
        /// into the result row.
        /// </summary>
        private void heapSorter_RoundEnded(object sender, RoundEndEventArgs e)
        {
            ElementListDisplay[e.Index].BackColor = orderedItemsColor;
            parent_index = e.Index;
            newResult = true;
        }
        /// <summary>
        /// Only flags the swap; NextStep exchanges the label texts on a later call using Max_ind
        /// and parent_index.
        /// </summary>
        private void heapSorter_NumbersSwapped(object sender, SwapNumbersEventArgs e)
        {
            willSwap = true;
        }

        private int ParentIndexSearch(int index)
        {
            // Parent of a zero-based heap index. For index 4: (4+1)/2 = 2 in integer division,
            // minus 1 gives 1. Indices 1 and 2 both map to 0.
            return (index + 1) / 2 - 1;
        }

        /// <summary>
        /// Clears the owner's flag that the constructor set.
        /// </summary>
        private void Kupac_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Demonstrating = false;
        }

        /// <summary>
        /// Stops the timer while the confirmation box is open, since the modal box would otherwise
        /// keep ticks arriving. Answering No puts the timer back into the running state saved
        /// beforehand and cancels the close; Yes lets the form close.
        /// </summary>
        private void Kupac_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool activeTimer = timer.Enabled;
            timer.Stop();
            DialogResult result = MessageBox.Show("Biztosan be akarja zárni a bemutató ablakot?", "Bezárás", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                timer.Enabled = activeTimer;
                e.Cancel = true;
            }
            else
                e.Cancel = false;  
        }
    }

}
