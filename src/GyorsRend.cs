/*
 * Shows quicksort step by step on a row of numbered tiles: each value is a Label, with a hidden
 * NumericUpDown at the same spot for editing. The form does not sort by itself; it calls
 * quickSorter.NextStep and redraws from the handlers subscribed in NewQuickSorter. Those handlers
 * recolor tiles, swap values in both ElementList and the labels, and set the pivotSwap and
 * tooShort flags that the next NextStep call acts on. Steps come either from the step button or
 * from a Windows Forms timer, and a second timer keeps the step button detached while a swap
 * flashes. Input can be regenerated, edited or resized, and each change rebuilds the sorter
 * through Restart or NewQuickSorter.
 */
namespace Rendezesek
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Timer = System.Windows.Forms.Timer;
    /// <summary>
    /// Class for the Quicksort Visualization. Opened when opening the algorithm.
    /// </summary>
    public class GyorsRend : Form
    {
        /// <summary>
        /// Private field for the parent form.
        /// </summary>
        Kezdo parent; 
        /// <summary>
        /// Private field for the elements Label list [Display only].
        /// </summary>
        List<Label> ElementListDisplay;  
        /// <summary>
        /// Private field for the containing list of NumericUpDown controls [User Input].
        /// </summary>
        List<NumericUpDown> UserInput;   
        /// <summary>
        /// Private field for the elements number list.
        /// </summary>
        List<int> ElementList;           
        /// <summary>
        /// Private field for the sorter object.
        /// </summary>
        QuickSorter quickSorter;                

        // Buttons
        Button NextStep_button;
        /// <summary>
        /// Fills every existing tile with a new random value and restarts; its Enabled state is
        /// switched together with the other input controls whenever a run starts or stops.
        /// </summary>
        Button RandomInput_button;
        Button UserInput_button;
        Button timedStart_button;
        /// <summary>
        /// Shown only when a manual run begins while TimerControlStop_button is hidden, and the
        /// timed stop button likewise appears only when this one is hidden, so at most one stop
        /// button is visible; both call stop(true).
        /// </summary>
        Button UserControlStop_button;
        Button TimerControlStop_button;
        /// <summary>
        /// Regenerates the tiles as a non-decreasing series; degradeInput_button makes a
        /// non-increasing one.
        /// </summary>
        Button growInput_button;
        Button degradeInput_button;

        // Indexes
        Label Left_index_label_help;
        /// <summary>
        /// Index labels show the zero-based fields left_index, right_index and currentPivotIndex
        /// plus one, so the first tile reads 1.
        /// </summary>
        Label Left_index_label;
        Label Right_index_label_help;
        Label Right_index_label;
        Label Pivot_index_label_help;
        Label Pivot_index_label;
        /// <summary>
        /// Shown above the first tile of a segment handed to insertion sort, from
        /// QuickSortShortEvent until the next step writes the sorted values to the tiles.
        /// </summary>
        Label tooShort_help;

        // InputSize
        Label inputSize_help;
        /// <summary>
        /// Holds the tile count, kept between 2 and 24; changing it keeps existing values, adds or
        /// removes from the end, and rebuilds the tiles and the sorter.
        /// </summary>
        NumericUpDown inputSize;  

        // ControlTimer
        Label UserControl_help;
        Label TimerControl_help;
        /// <summary>
        /// Step period in tenths of a second: a value of 1 to 10 gives a timer interval of 100 to
        /// 1000 milliseconds.
        /// </summary>
        TrackBar timerValue;
        Label TimerTick_help;
        Label TimerTick_value_help;

        /// <summary>
        /// Bitmap for the background image.
        /// </summary>
        Bitmap bitmap;   
        /// <summary>
        /// The index of the currently selected pivot.
        /// </summary>
        int currentPivotIndex;
        /// <summary>
        /// The currently left index.
        /// </summary>
        int left_index;
        /// <summary>
        /// The currently right index.
        /// </summary>
        int right_index;
        /// <summary>
        /// Boolean indicating if index swapping is needed.
        /// </summary>
        bool pivotSwap;
        /// <summary>
        /// Boolean indicating if we need to insert sort.
        /// </summary>
        bool tooShort;
        /// <summary>
        /// Field for the timer object.
        /// </summary>
        Timer timer;
        /// <summary>
        /// Flashing animation timer object.
        /// </summary>
        Timer flashingTimer;

        // Colors
        Color leftIndexColor;
        Color rightIndexColor;
        /// <summary>
        /// Background of tiles inside the active range; set in NewQuickSorter, which must run
        /// before GenerateLabels reads it, and used by FlashBeforeSwap as the off phase of the
        /// flash.
        /// </summary>
        Color originalColor;
        Color tooShortPartColor;
        Color pivotIndexColor;
        Color selectedColor;

        /// <summary>
        /// Dispose function for demonstrattion form.
        /// </summary>
        /// <param name="disposing">Type of disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Forms initialize function.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 387);
            this.Name = "GyorsRend";
            this.Text = "Gyorsrendezés";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GyorsRend_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GyorsRend_FormClosing);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Necessary designer variable for demonstration form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor for the demonstration form.
        /// </summary>
        /// <param name="parent_">The parent form.</param>
        public GyorsRend(Kezdo parent_)
        {
            // The lists must exist before GenerateList and GenerateLabels fill them; index i in
            // ElementList, ElementListDisplay and UserInput refers to the same tile.
            ElementList = new List<int>();
            ElementListDisplay = new List<Label>();
            UserInput = new List<NumericUpDown>();
            parent = parent_;
            // Marks the parent as busy with a demonstration; GyorsRend_FormClosed clears the flag
            // when this window closes.
            parent.Demonstrating = true;
            InitializeComponent();
            // inputSize is created and given 10 before its ValueChanged handler is attached, so
            // this assignment only sets the initial tile count read by GenerateList.
            inputSize = new NumericUpDown();
            this.inputSize.Value = 10;

            // GenerateList also calls NewQuickSorter, which sets originalColor; GenerateLabels
            // needs that color, sizes the form and has the parent fill bitmap, so both must come
            // before any code below that reads this.Size or draws on bitmap.
            GenerateList();
            GenerateLabels();

            // Register the Paint event handler.
            this.Paint += new PaintEventHandler(GyorsRend_Paint);
            
            // InputMethod
            UserInput_button = new Button();
            // The left column is laid out by chaining: each control's location is computed from
            // the location and size of the one placed before it, so moving this button shifts the
            // whole column.
            UserInput_button.Location = new System.Drawing.Point(15, 25);
            UserInput_button.AutoSize = false;
            UserInput_button.Size = new Size(115, 23);
            UserInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8);
            UserInput_button.Text = "Input megadása";
            UserInput_button.Click += new EventHandler(UserInput_button_Click);
            this.Controls.Add(UserInput_button);

            RandomInput_button = new Button();
            RandomInput_button.Location = new System.Drawing.Point(UserInput_button.Location.X, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            RandomInput_button.AutoSize = false;
            RandomInput_button.Size = UserInput_button.Size;
            RandomInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8);
            RandomInput_button.Text = "Véletlenszerű input";
            RandomInput_button.Click += new EventHandler(RandomInput_button_Click);
            this.Controls.Add(RandomInput_button);

            growInput_button = new Button();
            growInput_button.AutoSize = false;
            growInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            // The up and down arrow buttons sit to the right of RandomInput_button, on the same
            // row, 5 pixels apart.
            growInput_button.Location = new System.Drawing.Point(RandomInput_button.Location.X + RandomInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            // The images are loaded from relative paths, so they resolve against the process's
            // current directory.
            growInput_button.BackgroundImage = new Bitmap("nyil_fel.jpg");
            this.Controls.Add(growInput_button);
            growInput_button.Click += new EventHandler(growInput_button_Click);

            degradeInput_button = new Button();
            degradeInput_button.AutoSize = false;
            degradeInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            degradeInput_button.Location = new System.Drawing.Point(growInput_button.Location.X + growInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            degradeInput_button.BackgroundImage = new Bitmap("nyil_le.jpg");
            this.Controls.Add(degradeInput_button);
            degradeInput_button.Click += new EventHandler(degradeInput_button_Click);

            // InputSize
            inputSize_help = new Label();
            inputSize_help.Location = new System.Drawing.Point(RandomInput_button.Location.X, RandomInput_button.Location.Y + RandomInput_button.Size.Height + 15);
            inputSize_help.AutoSize = false;
            inputSize_help.Size = new System.Drawing.Size(70, 20);
            inputSize_help.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            inputSize_help.BackColor = Color.Transparent;
            inputSize_help.Font = new Font(new FontFamily("Comic Sans MS"), 8);
            inputSize_help.Text = "Input méret:";
            this.Controls.Add(inputSize_help);

            inputSize.Location = new System.Drawing.Point(inputSize_help.Location.X + inputSize_help.Size.Width + 3, inputSize_help.Location.Y);
            inputSize.AutoSize = false;
            inputSize.Size = new System.Drawing.Size(50, 25);
            // Minimum and Maximum are set after Value, which is already 10 and inside the range;
            // with 24 tiles the last one sits at x = 23 * 40 + 240 = 1160, so the form grows to
            // 1360 wide.
            inputSize.Minimum = 2;
            inputSize.Maximum = 24;
            this.Controls.Add(inputSize);
            // Attached only after the initial value and range are set, so construction does not
            // run the rebuild in inputSize_ValueChanged.
            inputSize.ValueChanged += new EventHandler(inputSize_ValueChanged);

            // Controls
            UserControl_help = new Label();
            UserControl_help.Location = new System.Drawing.Point(inputSize_help.Location.X, inputSize_help.Location.Y + inputSize_help.Size.Height + 20);
            UserControl_help.AutoSize = false;
            UserControl_help.Size = new System.Drawing.Size(170, 30);
            UserControl_help.TextAlign = ContentAlignment.MiddleLeft;
            UserControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9, System.Drawing.FontStyle.Bold);
            UserControl_help.Text = "Kézi vezérlésű lejátszás";
            UserControl_help.BackColor = Color.Transparent;
            this.Controls.Add(UserControl_help);

            NextStep_button = new Button();
            // Indented 30 pixels under its heading; the red stop button placed right of it stays
            // hidden until a manual run begins.
            NextStep_button.Location = new System.Drawing.Point(UserControl_help.Location.X + 30, UserControl_help.Location.Y + UserControl_help.Size.Height + 3);
            NextStep_button.AutoSize = false;
            NextStep_button.Size = new Size(100, 23);
            NextStep_button.Font = new Font(new FontFamily("Comic Sans MS"), 8);
            NextStep_button.Text = "Indítás";
            NextStep_button.Click += new EventHandler(NextStep_button_Click);
            this.Controls.Add(NextStep_button);

            UserControlStop_button = new Button();
            UserControlStop_button.Location = new System.Drawing.Point(NextStep_button.Location.X + NextStep_button.Size.Width + 5, NextStep_button.Location.Y);
            UserControlStop_button.AutoSize = false;
            UserControlStop_button.Size = new Size(20, 23);
            UserControlStop_button.Font = new System.Drawing.Font(UserControlStop_button.Font.FontFamily, 9, FontStyle.Regular);
            UserControlStop_button.Text = "X";
            UserControlStop_button.BackColor = Color.Red;
            UserControlStop_button.Visible = false;
            this.Controls.Add(UserControlStop_button);
            UserControlStop_button.Click += new EventHandler(UserControlStop_button_Click);

            TimerControl_help = new Label();
            TimerControl_help.Location = new System.Drawing.Point(UserControl_help.Location.X, NextStep_button.Location.Y+NextStep_button.Size.Height+15);
            TimerControl_help.AutoSize = false;
            TimerControl_help.Size = new System.Drawing.Size(170,30);
            TimerControl_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9, System.Drawing.FontStyle.Bold);
            TimerControl_help.Text = "Időzített lejátszás";
            TimerControl_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerControl_help);

            timerValue = new TrackBar();
            timerValue.Location = new Point(TimerControl_help.Location.X + 5, TimerControl_help.Location.Y + TimerControl_help.Size.Height + 3);
            timerValue.AutoSize = false;
            timerValue.Size = new System.Drawing.Size(90,25);
            // The range 1 to 10 is read as tenths of a second by timerValue_ValueChanged and
            // timedStart_button_Click.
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
            TimerTick_help.Font = new System.Drawing.Font(UserControl_help.Font.FontFamily,7,FontStyle.Regular);
            TimerTick_help.Text = "Időköz:";
            TimerTick_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerTick_help);

            TimerTick_value_help = new Label();
            TimerTick_value_help.Location = new Point(TimerTick_help.Location.X + TimerTick_help.Size.Width, TimerTick_help.Location.Y + 3);
            TimerTick_value_help.AutoSize = false;
            TimerTick_value_help.Size = new Size(25, 15);
            TimerTick_value_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerTick_value_help.Font = new System.Drawing.Font(UserControl_help.Font.FontFamily, 7, FontStyle.Italic);
            TimerTick_value_help.BorderStyle = BorderStyle.FixedSingle;
            TimerTick_value_help.BackColor = Color.Transparent;
            // Matches the 0.1 second step that the initial trackbar value of 1 gives.
            TimerTick_value_help.Text = "0.1";
            this.Controls.Add(TimerTick_value_help);
            // The timer is created first, because this assignment may raise ValueChanged, whose
            // handler sets the timer's interval.
            timer = new Timer();
            timer.Tick += new EventHandler(timer_Tick);

            this.timerValue.Value = 1;

            timedStart_button = new Button();
            timedStart_button.Location = new System.Drawing.Point(NextStep_button.Location.X, timerValue.Location.Y+timerValue.Size.Height+3);
            timedStart_button.AutoSize = false;
            timedStart_button.Size = new Size(100,23);
            timedStart_button.Font = new Font(new FontFamily("Comic Sans MS"), 8);
            timedStart_button.Text = "Indítás";
            this.Controls.Add(timedStart_button);
            timedStart_button.Click += new EventHandler(timedStart_button_Click);

            TimerControlStop_button = new Button();
            TimerControlStop_button.Location = new System.Drawing.Point(timedStart_button.Location.X + timedStart_button.Size.Width + 5, timedStart_button.Location.Y);
            TimerControlStop_button.AutoSize = false;
            TimerControlStop_button.Size = new Size(20, 23);
            TimerControlStop_button.Font = new System.Drawing.Font(TimerControlStop_button.Font.FontFamily, 9, FontStyle.Regular);
            TimerControlStop_button.Text = "X";
            TimerControlStop_button.BackColor = Color.Red;
            TimerControlStop_button.Visible = false;
            this.Controls.Add(TimerControlStop_button);
            TimerControlStop_button.Click += new EventHandler(TimerControlStop_button_Click);

            // Indexes
            Pivot_index_label = new Label();
            Pivot_index_label.AutoSize = false;
            Pivot_index_label.Size = new Size(23, 18);
            // Positioned from this.Size, which GenerateLabels has already set from the tile count;
            // with 10 tiles the form is 800 by 360, so this label lands at (800 - 23 - 30, 360 -
            // 18 - 50) = (747, 292).
            Pivot_index_label.Location = new Point(this.Size.Width - Pivot_index_label.Size.Width - 30, this.Size.Height - Pivot_index_label.Size.Height - 50);
            Pivot_index_label.TextAlign = ContentAlignment.MiddleCenter;
            Pivot_index_label.BorderStyle = BorderStyle.FixedSingle;
            Pivot_index_label.BackColor = Color.Transparent;
            this.Controls.Add(Pivot_index_label);

            Pivot_index_label_help = new Label();
            Pivot_index_label_help.AutoSize = false;
            Pivot_index_label_help.Size = new Size(75, 25);
            Pivot_index_label_help.Location = new Point(Pivot_index_label.Location.X - Pivot_index_label_help.Size.Width - 3, Pivot_index_label.Location.Y);
            Pivot_index_label_help.Font = new Font(Pivot_index_label_help.Font.FontFamily, 8, System.Drawing.FontStyle.Bold);
            Pivot_index_label_help.Text = "Pivot index:";
            Pivot_index_label_help.BackColor = Color.Transparent;
            this.Controls.Add(Pivot_index_label_help);

            Left_index_label = new Label();
            Left_index_label.AutoSize = false;
            Left_index_label.Size = new Size(23, 18);
            // The left index label stacks 23 pixels above the pivot label (18 high plus a 5 pixel
            // gap), and the right label 23 above that; inputSize_ValueChanged repeats these same
            // formulas after resizing.
            Left_index_label.Location = new Point(Pivot_index_label.Location.X, Pivot_index_label.Location.Y - Pivot_index_label.Size.Height - 5);
            Left_index_label.TextAlign = ContentAlignment.MiddleCenter;
            Left_index_label.BorderStyle = BorderStyle.FixedSingle;
            Left_index_label.BackColor = Color.Transparent;
            this.Controls.Add(Left_index_label);

            Left_index_label_help = new Label();
            Left_index_label_help.AutoSize = false;
            Left_index_label_help.Size = new Size(75, 25);
            Left_index_label_help.Location = new Point(Left_index_label.Location.X - Left_index_label_help.Size.Width - 3, Left_index_label.Location.Y);
            Left_index_label_help.Font = new Font(Left_index_label_help.Font.FontFamily, 8, System.Drawing.FontStyle.Bold);
            Left_index_label_help.Text = "Bal index:";
            Left_index_label_help.BackColor = Color.Transparent;
            this.Controls.Add(Left_index_label_help);

            Right_index_label = new Label();
            Right_index_label.AutoSize = false;
            Right_index_label.Size = new Size(23, 18);
            Right_index_label.Location = new Point(Left_index_label.Location.X, Left_index_label.Location.Y - Left_index_label.Size.Height - 5);
            Right_index_label.TextAlign = ContentAlignment.MiddleCenter;
            Right_index_label.BorderStyle = BorderStyle.FixedSingle;
            Right_index_label.BackColor = Color.Transparent;
            this.Controls.Add(Right_index_label);

            Right_index_label_help = new Label();
            Right_index_label_help.AutoSize = false;
            Right_index_label_help.Size = new Size(75, 25);
            Right_index_label_help.Location = new Point(Right_index_label.Location.X - Right_index_label_help.Size.Width - 3, Right_index_label.Location.Y);
            Right_index_label_help.Font = new Font(Right_index_label_help.Font.FontFamily, 8, System.Drawing.FontStyle.Bold);
            Right_index_label_help.Text = "Jobb index:";
            Right_index_label_help.BackColor = Color.Transparent;
            this.Controls.Add(Right_index_label_help);

            tooShort_help = new Label();
            // No size or location is set here; quickSorter_QuickSortShortEvent moves it above the
            // segment before making it visible.
            tooShort_help.Font = new Font(new System.Drawing.FontFamily("Comic Sans MS"), 7, System.Drawing.FontStyle.Italic);
            tooShort_help.Text = "Beszúró rendezés";
            this.Controls.Add(tooShort_help);
            tooShort_help.Visible = false;

            // FlashBeforeSwap blocks the UI thread for about 1000 milliseconds, so this 1200
            // millisecond tick is handled after the flash and reattaches the step handler roughly
            // 200 milliseconds later.
            this.flashingTimer = new Timer();
            this.flashingTimer.Interval = 1200;
            flashingTimer.Tick += new EventHandler(flashingTimer_Tick);

            // Draws the guide lines into bitmap, which GenerateLabels obtained through
            // parent.InitializeBitmap; the Paint handler only copies that bitmap to the screen.
            DrawMenuLine();
        }

        /// <summary>
        /// Paint function.
        /// </summary>
        /// <param name="sender">The paint object.</param>
        /// <param name="e">PaintEventArgs.</param>
        private void GyorsRend_Paint(object sender, PaintEventArgs e)
        {
            // The bitmap is drawn at its own pixel size from the top-left corner, and child
            // controls paint over it.
            Graphics graphics = e.Graphics;
            graphics.DrawImage(this.bitmap, 0, 0,bitmap.Width,bitmap.Height);
        }

        /// <summary>
        /// Function to draw help lines between controls.
        /// </summary>
        private void DrawMenuLine()
        {
            // Lines go into bitmap rather than onto the screen, so they persist across repaints; a
            // later repaint, such as the Refresh in inputSize_ValueChanged, is needed to show new
            // lines.
            Graphics graphics = Graphics.FromImage(bitmap);
            Pen pen = new Pen(Color.FromArgb(140,130,150)); 
            
            // Input
            int x = RandomInput_button.Location.X + RandomInput_button.Size.Width + 60;
            int y = inputSize.Location.Y + inputSize.Size.Height + 10;
            graphics.DrawLine(pen, x, 40, x, y); 
            graphics.DrawLine(pen, x, y, 30, y);
            
            // UserControl
            y = this.UserControl_help.Location.Y + UserControl_help.Size.Height;
            graphics.DrawLine(pen, x, y, x, NextStep_button.Location.Y + NextStep_button.Size.Height+10);
            y = NextStep_button.Location.Y + NextStep_button.Size.Height + 10;
            graphics.DrawLine(pen, x, y, 30, y);
            
            // TimerControl
            y = this.TimerControl_help.Location.Y+ TimerControl_help.Size.Height;
            graphics.DrawLine(pen, x, y, x, timedStart_button.Location.Y+timedStart_button.Size.Height+10);
            y = timedStart_button.Location.Y + timedStart_button.Size.Height + 10;
            graphics.DrawLine(pen, x, y, 30, y);
            
            // Indexes
            x = Right_index_label_help.Location.X-20;
            y = Right_index_label_help.Location.Y-20;
            graphics.DrawLine(pen, x, y, this.Size.Width-40, y);
            graphics.DrawLine(pen, x, y, x, this.Size.Height - 50);

            // Pen and Graphics hold GDI resources and are released right after drawing.
            pen.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Order of actions when Inputsize is changed.
        /// </summary>
        /// <param name="sender">The input size object.</param>
        /// <param name="e">EventArgs.</param>
        private void inputSize_ValueChanged(object sender, EventArgs e)
        {
            // Growing appends random values from 0 to 98 at the end; shrinking drops from the end,
            // so values already present keep their positions. Example: going from 10 to 12 keeps
            // the ten values and adds two.
            if(inputSize.Value > ElementList.Count)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                while (inputSize.Value != ElementList.Count)
                    ElementList.Add(random.Next(99));
            }
            else
            {
               while (inputSize.Value != ElementList.Count)
                    ElementList.RemoveAt(ElementList.Count - 1);
            }
            // The sorter is rebuilt for the list of the new length before the tiles are;
            // NewQuickSorter also resets the index fields and originalColor that GenerateLabels
            // uses.
            NewQuickSorter();
            // Disposing a control also removes it from the form's Controls, so the old tiles and
            // editors disappear before new ones are made for the new count.
            for(int i = 0; i < ElementListDisplay.Count; i++)
            {
                ElementListDisplay[i].Dispose();
                UserInput[i].Dispose();
            }
            ElementListDisplay.Clear();
            UserInput.Clear();
            
            // GenerateLabels changes the form size and refills bitmap, so the index labels are
            // placed again with the constructor's formulas and the guide lines are redrawn onto
            // the new bitmap.
            GenerateLabels();
            Pivot_index_label.Location = new Point(this.Size.Width - Pivot_index_label.Size.Width - 30, this.Size.Height - Pivot_index_label.Size.Height - 50);
            Pivot_index_label_help.Location = new Point(Pivot_index_label.Location.X - Pivot_index_label_help.Size.Width - 3, Pivot_index_label.Location.Y);

            Left_index_label.Location = new Point(Pivot_index_label.Location.X, Pivot_index_label.Location.Y - Pivot_index_label.Size.Height - 5);
            Left_index_label_help.Location = new Point(Left_index_label.Location.X - Left_index_label_help.Size.Width - 3, Left_index_label.Location.Y);
            
            Right_index_label.Location = new Point(Left_index_label.Location.X , Left_index_label.Location.Y - Left_index_label.Size.Height - 5);
            Right_index_label_help.Location = new Point(Right_index_label.Location.X - Right_index_label_help.Size.Width - 3, Right_index_label.Location.Y);
            DrawMenuLine();
            // Refresh repaints at once, so the new bitmap with its lines replaces the old picture.
            this.Refresh();
        }

        /// <summary>
        /// Function to generate a new QuickSorter object and registering its events, setting its fields.
        /// </summary>
        private void NewQuickSorter()
        {
            // Assigned here because GenerateLabels, FlashBeforeSwap and the event handlers compare
            // against or paint with originalColor.
            this.originalColor = Color.Beige; 
            // The new sorter starts over on the current ElementList; each handler below updates
            // the tiles in response to one kind of event it raises.
            quickSorter = new QuickSorter(ElementList);
            quickSorter.IndexChanged += new IndexChange(quickSorter_IndexChanged);
            quickSorter.NewPivotSelected += new NewPivot(quickSorter_NewPivotSelected);
            quickSorter.NumbersSwapped += new SwapNumbers(quickSorter_NumbersSwapped);
            quickSorter.QuickSortShortEvent += new QuickSortShort(quickSorter_QuickSortShortEvent);
            quickSorter.RoundEnded += new RoundEnd(quickSorter_RoundEnded);
            // Starting positions that quickSorter_IndexChanged compares incoming indices against:
            // pivot on the first tile, left cursor on the second, right cursor on the last. With
            // 10 tiles right_index starts at 9.
            this.currentPivotIndex = 0;
            this.left_index = 1;
            this.right_index = ElementList.Count - 1; 
            this.leftIndexColor = Color.FromArgb(30, 30, 230);
            this.rightIndexColor = Color.FromArgb(230, 30, 30);
            this.pivotIndexColor = Color.FromArgb(30, 230, 40);
            this.selectedColor = Color.FromArgb(50, 200, 60);
            this.tooShortPartColor = Color.FromArgb(40, 100, 230);
            // Clearing both flags makes the next NextStep call go to the new sorter instead of
            // finishing a swap or insertion left over from the previous run.
            pivotSwap = false;
            tooShort = false;
        }
        
        /// <summary>
        /// Function generating the random element list.
        /// </summary>
        private void GenerateList()
        {
            // Values here range from 0 to 99; inputSize.Value is 10 at this point in construction,
            // so ten values are made.
            Random r = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < inputSize.Value; i++)
                this.ElementList.Add(r.Next(100));
            NewQuickSorter();
        }
        
        /// <summary>
        /// Function generating the labels on the form.
        /// </summary>
        private void GenerateLabels()
        {
            // Tiles are 35 pixels wide on a 40 pixel pitch starting at x = 240, all at y = 130:
            // tile 0 at x = 240, tile 9 at x = 600.
            for (int i = 0; i < ElementList.Count; i++)
            {
                ElementListDisplay.Add(new Label());
                this.ElementListDisplay[i].Location = new Point(i * 40 + 240, 130);
                this.ElementListDisplay[i].AutoSize = false;
                this.ElementListDisplay[i].Size = new Size(35, 35);
                this.ElementListDisplay[i].TextAlign = ContentAlignment.MiddleCenter;
                this.ElementListDisplay[i].Font = new Font(ElementListDisplay[i].Font.FontFamily, 12, System.Drawing.FontStyle.Bold);
                this.ElementListDisplay[i].BackColor = originalColor;
                this.ElementListDisplay[i].Text = ElementList[i].ToString();
                this.Controls.Add(ElementListDisplay[i]);

                // Each tile gets an editor of the same size and position, hidden until
                // UserInput_button_Click swaps the two; its 0 to 99 range bounds the values a user
                // can enter.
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
            // The form is fixed to the tile row: Minimum, Maximum and Size are all 200 pixels past
            // the last tile's x and 230 below its y, so with 10 tiles it is 800 by 360 and cannot
            // be resized.
            this.MinimumSize = this.MaximumSize = this.Size = new Size(ElementListDisplay[ElementListDisplay.Count-1].Location.X + 200, ElementListDisplay[ElementListDisplay.Count - 1].Location.Y + 230);
            // bitmap is passed by reference so the parent can set it for the new size;
            // DrawMenuLine and GyorsRend_Paint both use the field afterwards.
            parent.InitializeBitmap(ref this.bitmap, this);
        }
       
        /// <summary>
        /// Function to restart the visualization when modifying elements and inputsize.
        /// </summary>
        private void Restart()
        {
            // Tiles get the base color and the current values of ElementList; since the step
            // handlers swap ElementList in place, stopping midway keeps the partly sorted order as
            // the new input.
            for (int i = 0; i < ElementList.Count; i++)
            {
                ElementListDisplay[i].BackColor = originalColor;
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            NewQuickSorter();
            // The index labels are blanked until the new sorter reports its first pivot.
            this.Right_index_label.Text = this.Left_index_label.Text = this.Pivot_index_label.Text = "";
        }
       
        /// <summary>
        /// Random input button event definition.
        /// </summary>
        /// <param name="sender">The random input button.</param>
        /// <param name="e">EventArgs.</param>
        private void RandomInput_button_Click(object sender, EventArgs e)
        {
            // One new value, 0 to 98, per existing tile; the tile count stays the same.
            ElementList.Clear();
            Random r = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                this.ElementList.Add(r.Next(99));
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }
       
        /// <summary>
        /// Input growing button event definition.
        /// </summary>
        /// <param name="sender">The input growing button.</param>
        /// <param name="e">EventArgs.</param>
        private void growInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();
            Random r = new Random(DateTime.Now.Millisecond);
            // Each value stays below (i + 1) * max_diff; with 10 tiles max_diff = 99 / 10 = 9, so
            // tile 0 is 0 to 8, tile 1 is below 18, and so on. r.Next never returns a negative, so
            // the series never decreases and stays under 99.
            int max_diff = 99 / ElementListDisplay.Count;
            int result = 0;
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                // The bound max_diff + i * max_diff - result is positive because result is still
                // below i * max_diff. Example: at i = 1 with result 5 and max_diff 9 the call is
                // r.Next(13), giving a new result of 5 to 17.
                result += r.Next(max_diff+(i*max_diff - result));
                this.ElementList.Add(result);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }
       
        /// <summary>
        /// Input degrading button event definition.
        /// </summary>
        /// <param name="sender">The input degrading button.</param>
        /// <param name="e">EventArgs.</param>
        private void degradeInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();
            Random r = new Random(DateTime.Now.Millisecond);
            // Mirror of growInput_button_Click counting down from 99: 99 - result is the total
            // dropped so far, so tile i stays above 99 - (i + 1) * max_diff and the series never
            // increases. With 10 tiles the last value is above 9.
            int max_diff = 99 /ElementListDisplay.Count;
            int result = 99;
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                result -= r.Next( max_diff + (i*max_diff - (99-result)));
                this.ElementList.Add(result);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }

        /// <summary>
        /// Button to switch input method.
        /// </summary>
        /// <param name="sender">The switch button.</param>
        /// <param name="e">EventArgs.</param>
        private void UserInput_button_Click(object sender, EventArgs e)
        {
            // The button text serves as the mode flag: the first click shows the editors and locks
            // the other input and run controls, the second writes the edited values back and
            // restarts.
            if (UserInput_button.Text == "Input megadása")
            {
                RandomInput_button.Enabled = false;
                this.growInput_button.Enabled = this.degradeInput_button.Enabled = false;
                NextStep_button.Enabled = false;
                this.inputSize.Enabled = false;
                this.timerValue.Enabled = false;
                this.timedStart_button.Enabled = false;
                for (int i = 0; i < UserInput.Count; i++)
                {
                    ElementListDisplay[i].Visible = false;
                    // The editors start from the tile texts, which already show ElementList.
                    UserInput[i].Value = Convert.ToDecimal(ElementListDisplay[i].Text);
                    UserInput[i].Visible = true;
                }
                this.UserInput_button.Text = "OK";
            }
            else if (UserInput_button.Text == "OK")
            {
                for (int i = 0; i < UserInput.Count; i++)
                {
                    // Values go to both the tile text and ElementList, then Restart rebuilds the
                    // sorter on the edited list.
                    ElementListDisplay[i].Text = Convert.ToInt32(UserInput[i].Value).ToString();
                    ElementList[i] = Convert.ToInt32(UserInput[i].Value);
                    UserInput[i].Visible = false;
                    ElementListDisplay[i].Visible = true;
                }
                this.UserInput_button.Text = "Input megadása";
                RandomInput_button.Enabled = true;
                this.growInput_button.Enabled = this.degradeInput_button.Enabled = true;
                NextStep_button.Enabled = true;
                this.inputSize.Enabled = true;
                this.timerValue.Enabled = true;
                this.timedStart_button.Enabled = true;
                Restart();
            }
        }
        
        /// <summary>
        /// Function to define value changed event of timervalue trackbar.
        /// </summary>
        /// <param name="sender">The trackbar.</param>
        /// <param name="e">EventArgs.</param>
        private void timerValue_ValueChanged(object sender, EventArgs e)
        {
            // The trackbar value is tenths of a second: 3 gives 3 / 10 * 1000 = 300 milliseconds
            // and the label text 0.3.
            this.timer.Interval = Convert.ToInt32((Convert.ToDouble(timerValue.Value) / 10) * 1000);
            TimerTick_value_help.Text = (Convert.ToDouble(timerValue.Value) / 10).ToString();
        }    

        /// <summary>
        /// Animating the elements switching.
        /// </summary>
        /// <param name="ind1">First index.</param>
        /// <param name="ind2">Second index.</param>
        private void FlashBeforeSwap(int ind1, int ind2)
        {
            // The original colors are saved so the tiles end in them. The loop runs four passes:
            // passes 0 and 2 paint both tiles originalColor, passes 1 and 3 restore the saved
            // colors.
            Color ind1_color = ElementListDisplay[ind1].BackColor;
            Color ind2_color = ElementListDisplay[ind2].BackColor;
            for (int i = 0; i < 4; i++)
            {
                if (ElementListDisplay[ind1].BackColor == ind1_color)
                    ElementListDisplay[ind1].BackColor = ElementListDisplay[ind2].BackColor = originalColor;
                else
                {
                    ElementListDisplay[ind1].BackColor = ind1_color;
                    ElementListDisplay[ind2].BackColor = ind2_color;
                }
                // Refresh repaints now, because Thread.Sleep blocks the UI thread and no paint
                // messages are handled during the flash; the whole loop blocks for about one
                // second.
                ElementListDisplay[ind1].Refresh();
                ElementListDisplay[ind2].Refresh();
                Thread.Sleep(250);
            }
        }
        
        /// <summary>
        /// Next step function.
        /// </summary>
        private void NextStep()
        {
            // A pending pivot swap from quickSorter_RoundEnded is carried out instead of asking
            // the sorter for a step: the pivot tile and the tile at right_index exchange values in
            // both the labels and ElementList.
            if (this.pivotSwap == true)
            {
                // The step handler is detached so clicks queued during the blocking flash are
                // ignored; flashingTimer_Tick reattaches it.
                NextStep_button.Click -= NextStep_button_Click;
                flashingTimer.Start();
                FlashBeforeSwap(currentPivotIndex, right_index);
                string temp_string = this.ElementListDisplay[currentPivotIndex].Text;
                int temp_int = this.ElementList[currentPivotIndex];
                this.ElementListDisplay[currentPivotIndex].Text = ElementListDisplay[right_index].Text;
                this.ElementListDisplay[right_index].Text = temp_string;
                this.ElementList[currentPivotIndex] = ElementList[right_index];
                this.ElementList[right_index] = temp_int;
                pivotSwap = false;
            }
            else
            {
                // quickSorter_QuickSortShortEvent already wrote the sorted segment into
                // ElementList; this step only copies those values to the tiles from left_index to
                // right_index and hides the caption.
                if (tooShort)
                {
                    for (int i = left_index; i <= right_index; i++)
                        ElementListDisplay[i].Text = ElementList[i].ToString();
                    this.tooShort_help.Visible = false;
                    this.tooShort = false;
                }
                else if (!quickSorter.Ordered)
                    quickSorter.NextStep();
                else
                {
                    // Once the sorter is done, highlights are cleared only if the tile at
                    // left_index or right_index still carries a color, then the message is shown;
                    // further clicks in manual mode show it again.
                    if (ElementListDisplay[left_index].BackColor != originalColor || ElementListDisplay[right_index].BackColor != originalColor)
                    {
                        for (int i = 0; i < ElementListDisplay.Count; i++)
                            ElementListDisplay[i].BackColor = originalColor;
                    }
                    MessageBox.Show("Az adatsor rendezett!");
                }
            }
        }
       
        /// <summary>
        /// Event definition of nextstep button.
        /// </summary>
        /// <param name="sender">The nextstep button.</param>
        /// <param name="e">EventArgs.</param>
        private void NextStep_button_Click(object sender, EventArgs e)
        {
            // Setup runs when the sorter is unfinished and the manual stop button is hidden; the
            // manual stop button is shown only if the timed one is not already visible, and the
            // input controls are locked for the run.
            if(!quickSorter.Ordered && this.UserControlStop_button.Visible == false)
            {
                if(this.TimerControlStop_button.Visible == false)
                    UserControlStop_button.Visible = true;
                NextStep_button.Text = "Következő lépés";
                UserInput_button.Enabled = false;
                RandomInput_button.Enabled = false;
                growInput_button.Enabled = degradeInput_button.Enabled = false;
                inputSize.Enabled = false;
            }
            NextStep();
        }
        
        /// <summary>
        /// Event definition of the usercontrol stop button.
        /// </summary>
        /// <param name="sender">The usercontrol stop button.</param>
        /// <param name="e">EventArgs.</param>
        private void UserControlStop_button_Click(object sender, EventArgs e)
        {
            // Ending a run early resets colors, values shown and the sorter through Restart.
            stop(true);
        }
       
        /// <summary>
        /// Event definition of the time controlled start button.
        /// </summary>
        /// <param name="sender">the time controlled start button.</param>
        /// <param name="e">EventArgs.</param>
        private void timedStart_button_Click(object sender, EventArgs e)
        {
            
            // The button text is the state: Indítás starts or resumes timed stepping, Szünet
            // pauses it. Disabling NextStep_button marks running timed mode, which
            // flashingTimer_Tick checks before restarting the timer.
            if (this.timedStart_button.Text == "Indítás")
            {
                this.NextStep_button.Enabled = false;
                NextStep_button.Text = "Következő lépés";
                UserInput_button.Enabled = false;
                RandomInput_button.Enabled = false;
                growInput_button.Enabled = degradeInput_button.Enabled = false;
                inputSize.Enabled = false;
                this.timedStart_button.Text = "Szünet";
                if (this.UserControlStop_button.Visible == false)
                    this.TimerControlStop_button.Visible = true;
                // The interval is taken again from timerValue, which stays enabled during a run,
                // and timerValue_ValueChanged keeps it current afterwards.
                this.timer.Interval = Convert.ToInt32((Convert.ToDouble(timerValue.Value) / 10) * 1000);
                timer.Start();
            }
            else if (this.timedStart_button.Text == "Szünet")
            {
                // Pausing re-enables NextStep_button so the user can step by hand;
                // TimerControlStop_button stays visible.
                timer.Stop();
                this.timedStart_button.Text = "Indítás";
                this.NextStep_button.Enabled = true;
            }
        }
        
        /// <summary>
        /// Timer object event definition.
        /// </summary>
        /// <param name="sender">The timer object.</param>
        /// <param name="e">EventArgs.</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick performs one step while the sorter is unfinished; the swap handlers stop
            // the timer and flashingTimer_Tick restarts it.
            if (!quickSorter.Ordered)
            {
                this.NextStep();
            }
            else
            {
                // The timer is stopped first, so no further tick arrives while a message is open.
                timer.Stop();
                // The last step shows a pending pivot swap or insertion result. With none pending,
                // it clears any remaining highlights and shows the message itself.
                bool pending = pivotSwap || tooShort;
                NextStep();
                // stop(false) leaves the sorted values and tile colors on screen and only resets
                // the run controls.
                stop(false);
                if (pending)
                    MessageBox.Show("Az adatsor rendezett!");
            }
        }
        
        /// <summary>
        /// Event definition of the timecontrol stop button.
        /// </summary>
        /// <param name="sender">The timecontrol stop button.</param>
        /// <param name="e">EventArgs.</param>
        private void TimerControlStop_button_Click(object sender, EventArgs e)
        { 
            stop(true);
        }
        
        /// <summary>
        /// Function defining next actions when stopping next step execution with either of the stop buttons.
        /// </summary>
        /// <param name="restart">Boolean to demonstrate that the visualization is stopped before reaching the sorted collection.</param>
        private void stop(bool restart)
        {
            // Both stop buttons are hidden and the timer stopped whichever mode was active; with
            // restart true the tiles, sorter and index labels are reset. All controls locked by a
            // run are then enabled and both start buttons read Indítás again.
            this.TimerControlStop_button.Visible = false;
            this.UserControlStop_button.Visible = false;
            this.timer.Stop();
            if(restart)
                this.Restart();
            this.RandomInput_button.Enabled = true;
            this.growInput_button.Enabled = this.degradeInput_button.Enabled = true;
            this.inputSize.Enabled = true;
            this.timerValue.Enabled = true;
            this.timedStart_button.Enabled = true;
            this.NextStep_button.Enabled = true;
            this.UserInput_button.Enabled = true;
            this.NextStep_button.Text = "Indítás";
            this.timedStart_button.Text = "Indítás";

        }

        /// <summary>
        /// Event defintion of elements switching.
        /// </summary>
        /// <param name="sender">The QuickSorter object.</param>
        /// <param name="e">The switching indexes.</param>
        private void quickSorter_IndexChanged(object sender, IndexChangeEventArgs e)
        {
            // left_index and right_index still hold the previous cursor positions; when they are
            // equal one tile carried both cursors, so both incoming positions are colored first.
            if (this.left_index == this.right_index)
            {
                ElementListDisplay[e.Left_index].BackColor = leftIndexColor;
                ElementListDisplay[e.Right_index].BackColor = rightIndexColor;
            }
            // When the left cursor moves, its old tile returns to originalColor unless the right
            // cursor shares it, and the new tile gets leftIndexColor unless it holds the pivot.
            // Example: left 3 to 4 with right at 7 resets tile 3, colors tile 4 and sets the label
            // to 5.
            if (e.Left_index != this.left_index)
            {
                if (this.left_index != this.right_index)
                    ElementListDisplay[left_index].BackColor = originalColor;
                left_index = e.Left_index;
                Left_index_label.Text = (left_index + 1).ToString();
                if (this.left_index != this.currentPivotIndex)
                    ElementListDisplay[left_index].BackColor = leftIndexColor;
            }
            if (e.Right_index != this.right_index)
            {
                // This check uses the already updated left_index, so a right cursor leaving the
                // tile the left cursor just reached keeps that tile's color.
                if (this.left_index != this.right_index)
                    ElementListDisplay[right_index].BackColor = originalColor;
                right_index = e.Right_index;
                Right_index_label.Text = (right_index + 1).ToString();
                if (this.right_index != this.currentPivotIndex)
                    ElementListDisplay[right_index].BackColor = rightIndexColor;
            }
        }
        
        /// <summary>
        /// Event defintion of round end.
        /// </summary>
        /// <param name="sender">The QuickSorter object.</param>
        /// <param name="e">The round end arguments.</param>
        private void quickSorter_RoundEnded(object sender, RoundEndEventArgs e)
        {
            // The reported index replaces right_index and is marked with selectedColor; the
            // exchange with the pivot waits for the next NextStep, which sees pivotSwap.
            right_index = e.Index; 
            ElementListDisplay[right_index].BackColor = selectedColor;
            pivotSwap = true;
        }
       
        /// <summary>
        /// Event defintion of numbers swapping.
        /// </summary>
        /// <param name="sender">The QuickSorter object.</param>
        /// <param name="e">The swapping events arguments.</param>
        private void quickSorter_NumbersSwapped(object sender, SwapNumbersEventArgs e)
        {
            // The step button is detached and the timer stopped so no step runs during the
            // blocking flash; flashingTimer's tick later reattaches the button and, in timed mode,
            // restarts the timer.
            this.NextStep_button.Click -= NextStep_button_Click;
            timer.Stop();
            this.flashingTimer.Start();
            // The flash uses the form's tracked cursor positions, while the exchange uses the
            // indices in e; values swap in both the tile texts and ElementList.
            FlashBeforeSwap(left_index, right_index);
            string temp_string = ElementListDisplay[e.Left_index].Text;
            int temp_int = ElementList[e.Left_index];
            ElementListDisplay[e.Left_index].Text = ElementListDisplay[e.Right_index].Text;
            ElementListDisplay[e.Right_index].Text = temp_string;
            ElementList[e.Left_index] = ElementList[e.Right_index];
            ElementList[e.Right_index] = temp_int;
        }
        
        /// <summary>
        /// Event defintion of flashing timers tick.
        /// </summary>
        /// <param name="sender">The flashing timer.</param>
        /// <param name="e">EventArgs.</param>
        private void flashingTimer_Tick(object sender, EventArgs e)
        {
            // Runs once per flash and reattaches the handler removed before it; NextStep_button is
            // disabled only while timed mode is running, so only then does the step timer resume.
            NextStep_button.Click += NextStep_button_Click;
            flashingTimer.Stop();
            if (!NextStep_button.Enabled)
                timer.Start();
        }
       
        /// <summary>
        /// Event defintion of when the remaining part is too short for the Quicksort.
        /// </summary>
        /// <param name="sender">The QuickSorter object.</param>
        /// <param name="e">The remaining Quicksorts arguments.</param>
        private void quickSorter_QuickSortShortEvent(object sender, QuickSortShortEventArgs e)
        {
            // The segment from e.Left_index to e.Right_index is finished by insertion sort: all
            // tiles are grayed, the values of e.OrderedListPart are stored in ElementList from
            // left_index on and highlighted, but the tile texts stay unsorted until the next
            // NextStep. Example: left 5 with a three-value part fills positions 5, 6 and 7.
            this.left_index = e.Left_index;
            this.right_index = e.Right_index;
            for (int i = 0; i < ElementListDisplay.Count; i++)
                ElementListDisplay[i].BackColor = Color.Gray;
            for (int i = 0; i < e.OrderedListPart.Count; i++)
            {
                this.ElementList[i + left_index] = e.OrderedListPart[i];
                this.ElementListDisplay[i + left_index].BackColor = this.tooShortPartColor;
            }
            // The caption is placed 20 pixels above the first tile of the segment.
            this.tooShort_help.Location = new Point(this.ElementListDisplay[left_index].Location.X, this.ElementListDisplay[left_index].Location.Y - 20);
            this.tooShort_help.Visible = true;
            this.tooShort = true;
        }
        
        /// <summary>
        /// Event defintion of new pivot selecting.
        /// </summary>
        /// <param name="sender">The QuickSorter object.</param>
        /// <param name="e">The new pivot arguments.</param>
        private void quickSorter_NewPivotSelected(object sender, NewPivotEventArgs e)
        {
            // Tiles outside the new range are grayed and those inside reset to originalColor; then
            // pivot, left and right are colored in that order, so a cursor on the pivot's tile
            // shows the cursor color.
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                if (i < e.Left_index || i > e.Right_index)
                    this.ElementListDisplay[i].BackColor = Color.Gray;
                else
                    ElementListDisplay[i].BackColor = originalColor;
            }
            this.currentPivotIndex = e.Pivot_index;
            this.Pivot_index_label.Text = (currentPivotIndex + 1).ToString();
            Pivot(currentPivotIndex);
            this.left_index = e.Left_index;
            this.right_index = e.Right_index;
            Left_index_label.Text = (left_index + 1).ToString();
            Right_index_label.Text = (right_index + 1).ToString();
            ElementListDisplay[left_index].BackColor = leftIndexColor;
            ElementListDisplay[right_index].BackColor = rightIndexColor;
        }
        
        /// <summary>
        /// Function defining actions on pivot choosing.
        /// </summary>
        /// <param name="index">Index of the pivot.</param>
        private void Pivot(int index)
        {
            ElementListDisplay[index].BackColor = pivotIndexColor;
        }

        /// <summary>
        /// Form event definition of form closed.
        /// </summary>
        /// <param name="sender">The form.</param>
        /// <param name="e">FormClosedEventArgs.</param>
        private void GyorsRend_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Demonstrating = false;
        }

        /// <summary>
        /// Form event definition of form closing via close button.
        /// Prompts user to confirm closing the form.
        /// </summary>
        /// <param name="sender">The form.</param>
        /// <param name="e">FormClosingEventArgs.</param>
        private void GyorsRend_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The step timer and the flashing timer, whose tick would start the step timer again,
            // are paused while the dialog is open. Answering No restores their previous state.
            bool activeTimer = this.timer.Enabled;
            bool activeFlashing = this.flashingTimer.Enabled;
            timer.Stop();
            flashingTimer.Stop();
            DialogResult res = MessageBox.Show("Biztosan be akarja zárni a bemutató ablakot?", "Bezárás", MessageBoxButtons.YesNo);
            if (res == System.Windows.Forms.DialogResult.No)
            {
                this.timer.Enabled = activeTimer;
                this.flashingTimer.Enabled = activeFlashing;
                e.Cancel = true;
            }
            else
            {
                // Answering Yes lets the form close; GyorsRend_FormClosed then clears
                // parent.Demonstrating.
                e.Cancel = false;
            }
        }
    }
}
