using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rendezesek
{
    //a bemutatóhoz felhasznált eseményleíró osztályok

    public class CompareNumsEventArgs
    {
        // On mely elemek alapján hasonlítunk 
        private int left_index;
        private int right_index;
        private int parent_index;

        public CompareNumsEventArgs(int Left_index, int Right_index, int Parent_index)
        {
            left_index = Left_index;
            right_index = Right_index;
            parent_index = Parent_index;
        }

        //csak olvasható tulajdonságok
        public int Left_index
        {
            get { return left_index; }
        }

        public int Right_index
        {
            get { return right_index; }
        }

        public int Parent_index
        {
            get { return parent_index; }
        }
    }

    public class BucketSortRoundEndEventArgs
    {
        //Bucketek
        private List<List<DateTime>> buckets;

        public BucketSortRoundEndEventArgs(List<List<DateTime>> Buckets)
        {
            buckets = Buckets;
        }

        //csak olvasható tulajdonság
        public List<List<DateTime>> Buckets
        {
            get { return buckets; }
        }
    }

    public class QuickSortShortEventArgs
    {
        //Mely intervallum kerül rendezésre és mely vektort rendezzük
        private int left_index;
        private int right_index;
        private List<int> orderedListPart;

        public QuickSortShortEventArgs(int Left_index, int Right_index, List<int> OrderedListPart)
        {
            right_index = Right_index;
            left_index = Left_index;
            orderedListPart = OrderedListPart;
        }

        //csak olvasható tulajdonságok
        public int Left_index
        {
            get { return left_index; }
        }

        public int Right_index
        {
            get { return right_index; }
        }

        public List<int> OrderedListPart
        {
            get { return orderedListPart; }
        }
    }

    public class Buborek : Form
    {
        private Button NextStep_button;
        private Kezdo parent; // Az Buborek ablak szülö ablaka
        private List<Label> ElementListDisplay = new List<Label>(); //Rendezendő adatok megjelenítéséhez felhasznált címkék
        private List<NumericUpDown> UserInput = new List<NumericUpDown>(); //Felhasználói inputik a rendezendő adatokról
        private List<int> ElementList = new List<int>(); //Rendezendő adatok
        private Bitmap bitmap; //Hátrtérhez felhasznált kép
        private BubbleSorter bubbleSorter; //Tényleges rendező osztály
        private int current_left, current_length;   
        private bool swapped, first, ordered;
        private Button RandomInput_button;
        private Button UserInput_button;
        private Button timedStart_button;
        private NumericUpDown inputSize;
        private Button UserControlStop_button;
        private Button TimerControlStop_button;
        private Button growInput_button;
        private Button degradeInput_button;
        private Label inputSize_help;
        private Label UserControl_help;
        private Label TimerControl_help;
        private Label TimerTick_help;
        private Label TimerTick_value_help;
        private TrackBar timerValue;
        private System.Windows.Forms.Timer timer;
        private Color chosenColor, finishedColor;

        //designer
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
            // 
            // Buborek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 401);
            this.Name = "Buborek";
            this.Text = "Buborékrendezés";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Bemutatasok_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Bemutatasok_FormClosing);
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components = null;

        //konstruktor
        public Buborek(Kezdo parent_)
        {
            parent = parent_;
            // The parent is flagged as busy for as long as this window is open. The flag is
            // cleared again in FormClosed.
            parent.Demonstrating = true;
            InitializeComponent();
            // inputSize must exist before GenerateList, because the list length is read from its
            // Value.
            inputSize = new NumericUpDown();
            // Value is set to 10 before Minimum and Maximum. The default range already allows 10,
            // so no clamping happens here.
            inputSize.Value = new decimal(10); //alapból 10 adatot megjelenítő méret

            GenerateList();
            GenerateLabels();

            this.Paint += new PaintEventHandler(Buborek_Paint);//rajzoláshoz felhasználandó metódus hozzáadása

            //Input megadásához felhasználandó gomb
            UserInput_button = new Button();
            UserInput_button.Location = new Point(15, 25);
            UserInput_button.AutoSize = false;
            UserInput_button.Size = new System.Drawing.Size(115, 23);
            UserInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            UserInput_button.Text = "Input megadása";
            UserInput_button.Click += new EventHandler(UserInput_button_Click);//gomb által végzett művelet hozzáadása
            this.Controls.Add(UserInput_button);

            //Véletlenszerű input megadásához felhasználandó gomb
            RandomInput_button = new Button();
            RandomInput_button.Location = new Point(UserInput_button.Location.X, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            RandomInput_button.AutoSize = false;
            RandomInput_button.Size = UserInput_button.Size;
            RandomInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            RandomInput_button.Text = "Véletlenszerű input";
            RandomInput_button.Click += new EventHandler(RandomInput_button_Click);//gomb által végzett művelet hozzáadása
            this.Controls.Add(RandomInput_button);

            //Növekvő input megadásához felhasználandó gomb
            growInput_button = new Button();
            growInput_button.AutoSize = false;
            growInput_button.Size = new System.Drawing.Size(18, RandomInput_button.Size.Height);
            growInput_button.Location = new Point(RandomInput_button.Location.X + RandomInput_button.Size.Width + 5,
                (UserInput_button.Location.Y + UserInput_button.Size.Height + 10));
            growInput_button.BackgroundImage = new Bitmap("nyil_fel.jpg");
            this.Controls.Add(growInput_button);
            growInput_button.Click += new EventHandler(growInput_button_Click);

            //Csökkenő input megadásához felhasználandó gomb
            degradeInput_button = new Button();
            degradeInput_button.AutoSize = false;
            degradeInput_button.Size = new System.Drawing.Size(18, RandomInput_button.Size.Height);
            degradeInput_button.Location = new Point(growInput_button.Location.X + growInput_button.Size.Width + 5,
                (UserInput_button.Location.Y + UserInput_button.Size.Height + 10));
            degradeInput_button.BackgroundImage = new Bitmap("nyil_le.jpg");
            this.Controls.Add(degradeInput_button);
            degradeInput_button.Click += new EventHandler(degradeInput_button_Click);

            //Label az adatméret választásának
            inputSize_help = new Label();
            inputSize_help.Location = new Point(RandomInput_button.Location.X, RandomInput_button.Location.Y + RandomInput_button.Size.Height + 15);
            inputSize_help.AutoSize = false;
            inputSize_help.Size = new Size(70, 20);
            inputSize_help.TextAlign = ContentAlignment.MiddleLeft;
            inputSize_help.BackColor = Color.Transparent;
            inputSize_help.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            inputSize_help.Text = "Input méret:";
            this.Controls.Add(inputSize_help);

            //Az adatméret megadásához felhasználandó gomb
            inputSize.Location = new System.Drawing.Point(inputSize_help.Location.X + inputSize_help.Size.Width + 3, inputSize_help.Location.Y);
            inputSize.AutoSize = false;
            inputSize.Size = new System.Drawing.Size(50, 25);
            inputSize.Minimum = new decimal(2);
            inputSize.Maximum = new decimal(15);
            this.Controls.Add(inputSize);
            inputSize.ValueChanged += new EventHandler(inputSize_ValueChanged);

            //Label a Kézi vezérlés kiemeléséhez
            UserControl_help = new Label();
            UserControl_help.Location = new Point(inputSize_help.Location.X, inputSize_help.Location.Y + inputSize_help.Size.Height + 20);
            UserControl_help.AutoSize = false;
            UserControl_help.Size = new Size(170, 30);
            UserControl_help.TextAlign = ContentAlignment.MiddleLeft;
            UserControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9F, FontStyle.Bold);
            UserControl_help.Text = "Kézi vezérlésű lejátszás";
            UserControl_help.BackColor = Color.Transparent;
            this.Controls.Add(UserControl_help);

            //Lépésenkénti lejátszáshoz felhasázandó gomb
            NextStep_button = new Button();
            NextStep_button.Location = new Point(UserControl_help.Location.X + 30, UserControl_help.Location.Y + UserControl_help.Size.Height + 3);
            NextStep_button.AutoSize = false;
            NextStep_button.Size = new System.Drawing.Size(100, 23);
            NextStep_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            NextStep_button.Text = "Indítás";
            NextStep_button.Click += new EventHandler(NextStep_button_Click);
            this.Controls.Add(NextStep_button);

            //Kézi vezérlés leállásához felhasználandó gomb
            UserControlStop_button = new Button();
            UserControlStop_button.Location = new Point(NextStep_button.Location.X + NextStep_button.Size.Width + 5, NextStep_button.Location.Y);
            UserControlStop_button.AutoSize = false;
            UserControlStop_button.Size = new System.Drawing.Size(20, 23);
            UserControlStop_button.Font = new Font(UserControlStop_button.Font.FontFamily, 9F, FontStyle.Regular);
            UserControlStop_button.Text = "X";
            UserControlStop_button.BackColor = Color.Red;
            UserControlStop_button.Visible = false;
            this.Controls.Add(UserControlStop_button);
            UserControlStop_button.Click += new EventHandler(UserControlStop_button_Click);

            //Label a Időzített vezérlés kiemelésének
            TimerControl_help = new Label();
            TimerControl_help.Location = new Point(UserControl_help.Location.X, NextStep_button.Location.Y + NextStep_button.Size.Height + 15);
            TimerControl_help.AutoSize = false;
            TimerControl_help.Size = new Size(170, 30);
            TimerControl_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9F, FontStyle.Bold);
            TimerControl_help.Text = "Időzített lejátszás";
            TimerControl_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerControl_help);

            //Csúszka a Periodusidő választásához 
            timerValue = new TrackBar();
            timerValue.Location = new Point(TimerControl_help.Location.X + 5, TimerControl_help.Location.Y + TimerControl_help.Size.Height + 3);
            timerValue.AutoSize = false;
            timerValue.Size = new Size(90, 25);
            timerValue.Maximum = 10;
            timerValue.Minimum = 1;
            timerValue.BackColor = Color.LightGray;
            timerValue.Text = "Időzített lejátszás";
            this.Controls.Add(timerValue);
            timerValue.ValueChanged += new EventHandler(timerValue_ValueChanged);           

            //View elemek
            //Csúszka helye
            TimerTick_help = new Label();
            TimerTick_help.Location = new Point(timerValue.Location.X + timerValue.Size.Width + 3, timerValue.Location.Y - 2);
            TimerTick_help.AutoSize = false;
            TimerTick_help.Size = new Size(45, 20);
            TimerTick_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerTick_help.Font = new Font(UserControl_help.Font.FontFamily, 7F, FontStyle.Regular);
            TimerTick_help.Text = "Időköz:";
            TimerTick_help.BackColor = Color.Transparent;
            this.Controls.Add(TimerTick_help);

            //Csúszka értéke
            TimerTick_value_help = new Label();
            TimerTick_value_help.Location = new Point(TimerTick_help.Location.X + TimerTick_help.Size.Width, TimerTick_help.Location.Y + 3);
            TimerTick_value_help.AutoSize = false;
            TimerTick_value_help.Size = new Size(25, 15);
            TimerTick_value_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerTick_value_help.Font = new Font(UserControl_help.Font.FontFamily, 7F, FontStyle.Italic);
            TimerTick_value_help.BorderStyle = BorderStyle.FixedSingle;
            TimerTick_value_help.BackColor = Color.Transparent;
            TimerTick_value_help.Text = "0.1";
            this.Controls.Add(TimerTick_value_help);

            //Időzítő létrehozása
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(timer_Tick);

            timerValue.Value = 1;

            //Időzített lejátszás indításához felhasznált gomb
            timedStart_button = new Button();
            timedStart_button.Location = new Point(NextStep_button.Location.X, timerValue.Location.Y + timerValue.Size.Height + 3);
            timedStart_button.AutoSize = false;
            timedStart_button.Size = new System.Drawing.Size(100, 23);
            timedStart_button.Font = new Font(new FontFamily("Comic Sans MS"), 8F, FontStyle.Regular);
            timedStart_button.Text = "Indítás";
            this.Controls.Add(timedStart_button);
            timedStart_button.Click += new EventHandler(timedStart_button_Click);

            //Időzített vezérlés leállásához felhasznált gomb
            TimerControlStop_button = new Button();
            TimerControlStop_button.Location = new Point(timedStart_button.Location.X + timedStart_button.Size.Width + 5, timedStart_button.Location.Y);
            TimerControlStop_button.AutoSize = false;
            TimerControlStop_button.Size = new System.Drawing.Size(20, 23);
            TimerControlStop_button.Font = new Font(TimerControlStop_button.Font.FontFamily, 9F, FontStyle.Regular);
            TimerControlStop_button.Text = "X";
            TimerControlStop_button.BackColor = Color.Red;
            TimerControlStop_button.Visible = false;
            this.Controls.Add(TimerControlStop_button);
            TimerControlStop_button.Click += new EventHandler(TimerControlStop_button_Click);

            //Szélmint eljárás színeinek átvétele
            chosenColor = parent.selectedColor1;
            finishedColor = parent.selectedColor2;

            //Háttérkép betöltése, menüvonalak kirajzolása
            parent.InitializeBitmap(ref bitmap, this);
            // The menu lines are drawn onto the background bitmap, so they must be drawn after
            // every control they are measured from has been placed.
            DrawMenuLine();
        }

        private void Buborek_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            //háttér kirajzolása
            g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
        }

        //A háttérhez felhasznált Bitmap-en a menüvonalak kirajzolása -> Minden vezérlő elem megadása után valósult meg az ez a kód
        private void DrawMenuLine()
        {
            // The Graphics and the Pen are disposed at the end, because this method runs again
            // every time the row size changes.
            Graphics g = Graphics.FromImage(bitmap);
            Pen pen = new Pen(Color.FromArgb(140, 130, 150));

            int ver_position = RandomInput_button.Location.X + RandomInput_button.Size.Width + 60;
            int end = inputSize.Location.Y + inputSize.Size.Height+10;

            //Input megadásának részén a menütvonal kirajzolása
            g.DrawLine(pen, ver_position, 40, ver_position, end);
            g.DrawLine(pen, ver_position, end, 30, end);

            end = UserControl_help.Location.Y + UserControl_help.Size.Height;
            //Kézi vezérlés részén a menüvonal kirajzolása
            g.DrawLine(pen, ver_position, end, ver_position, NextStep_button.Location.Y + NextStep_button.Size.Height + 10);

            end = NextStep_button.Location.Y + NextStep_button.Size.Height + 10;
            g.DrawLine(pen, ver_position, end, 30, end);

            end = TimerControl_help.Location.Y + TimerControl_help.Size.Height;
            //Időzített vezérlés részén a menüvonal kirajzolása
            g.DrawLine(pen, ver_position, end, ver_position, timedStart_button.Location.Y + timedStart_button.Size.Height + 10);

            end = timedStart_button.Location.Y + timedStart_button.Size.Height + 10;
            g.DrawLine(pen, ver_position, end, 30, end);

            pen.Dispose();
            g.Dispose();
        }

        //inputSize ValueChanged eseménykezelője, ami az input méretének módosításáért felelős
        private void inputSize_ValueChanged(object sender, EventArgs e)
        {
            //Ha az input méretet megnöveltük
            if (inputSize.Value > ElementList.Count)
            {
                //úgy hogy egyenlő legyen az inputsize-al, hozzáadunk egy random adatot
                Random random = new Random(DateTime.Now.Millisecond);
                while (ElementList.Count != inputSize.Value) ElementList.Add(random.Next(99));
            }
            else
            {
                //Ha az input méretet csökkentettük, akkor pedig egyenlő legyen az input sizevalue limitéig eltávolítunk
                while (ElementList.Count != inputSize.Value) ElementList.RemoveAt(ElementList.Count - 1);
            }
            // The sorter is rebuilt on the resized list, which also resets the step state and
            // flags.
            NewBubbleSorter(); //Az új listához új bubblesort létrehozása

            //Megjelenítő label-eket ki lehessen törölni akkor is, ha arrébb voltak mozgatva
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                ElementListDisplay[i].Dispose();
                UserInput[i].Dispose();               
            }
            ElementListDisplay.Clear();
            UserInput.Clear();

            GenerateLabels(); //Megjelenítők létrehozása
            // The background is rebuilt after GenerateLabels has set the new window size. The menu
            // lines are then drawn onto the new bitmap again.
            parent.InitializeBitmap(ref bitmap, this); //Mivel áthelyeztük a vezérlő elemeket újra létre kell hozni a hátteret
            DrawMenuLine(); //Menüvonalak újra kirajzolása 

            this.Refresh();//filck elkerülése, stílusosabb rajzolás
        }

        //Elemek listájának létrehozása
        private void GenerateList()
        {
            // The seed is the current millisecond, 0..999, so generators created in quick
            // succession can produce the same row.
            Random random = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < inputSize.Value; i++)
            {
                ElementList.Add(random.Next(99));
            }
            NewBubbleSorter();
        }

        //Megjelenítő elemek létrehozása
        private void GenerateLabels()
        {
            for (int i = 0; i < ElementList.Count; i++)
            {
                ElementListDisplay.Add(new Label());
                // Each label takes a 50 px slot that starts at X = 220, leaving the menu column on
                // the left free.
                ElementListDisplay[i].Location = new Point((i * 50) + 220, 130);
                ElementListDisplay[i].AutoSize = false;
                ElementListDisplay[i].Size = new Size(40, 40);
                ElementListDisplay[i].TextAlign = ContentAlignment.MiddleCenter;
                ElementListDisplay[i].Font = new Font(ElementListDisplay[i].Font.FontFamily, 10F, FontStyle.Regular);
                ElementListDisplay[i].BorderStyle = BorderStyle.FixedSingle;
                ElementListDisplay[i].BackColor = parent.originalColor;
                ElementListDisplay[i].Text = ElementList[i].ToString();
                this.Controls.Add(ElementListDisplay[i]);

                UserInput.Add(new NumericUpDown());
                // Each input box sits exactly over its label. Editing mode only swaps which of the
                // two is visible.
                UserInput[i].Location = ElementListDisplay[i].Location;
                UserInput[i].AutoSize = false;
                UserInput[i].Size = ElementListDisplay[i].Size;
                UserInput[i].Minimum = new decimal(0);
                UserInput[i].Maximum = new decimal(99);
                UserInput[i].Text = ElementList[i].ToString();
                UserInput[i].Visible = false;
                this.Controls.Add(UserInput[i]);
            }
            //Az ablak méretének beállítása a mellé
            this.Size = this.MinimumSize = this.MaximumSize = new Size(ElementListDisplay[ElementListDisplay.Count - 1].Location.X + 100,
                ElementListDisplay[ElementListDisplay.Count - 1].Location.Y + 220);
        }

        //Restart eljárás hívása
        //Minden olyan esemény után amikor megváltozik a rendezendő adatok halmaza
        private void Restart()
        {   
            //Adatok hátterének visszaállítása és új bubblesort létrehozása
            for (int i = 0; i < ElementList.Count; i++)
            {
                ElementListDisplay[i].BackColor = parent.originalColor;
            }
            NewBubbleSorter();
        }

        //Az új rendezéshez felhasználandó bubblesort létrehozása
        //Minden szükséges paraméter visszaállítása és beállításai
        private void NewBubbleSorter()
        {
            current_left = 0;
            current_length = ElementList.Count; 
            bubbleSorter = new BubbleSorter(ElementList); //Az új bubbblesort létrehozása
            //Eseménykezelő rendelések
            bubbleSorter.IndexChanged += new IndexChange(bubbleSorter_IndexChanged);
            bubbleSorter.NumbersSwapped += new SwapNumbers(bubbleSorter_NumbersSwapped);
            bubbleSorter.RoundEnded += new RoundEnd(bubbleSorter_RoundEnded);
            bubbleSorter.Completed += new Complete(bubbleSorter_Completed);
            //új bool értékek létrehozása
            swapped = false;
            first = true;
            ordered = false;
        }

        //RandomInput_button_Click eseménykezelője, ami az adatok véletlenszerű megadásához felelős
        private void RandomInput_button_Click(object sender, EventArgs e)
        {      
            ElementList.Clear(); //Régi elemek kiürítése és generálás
            Random random = new Random(DateTime.Now.Millisecond);
            // The new row keeps the current length, taken from the number of labels.
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                ElementList.Add(random.Next(99));
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }

        private void growInput_button_Click(object sender, EventArgs e)
        {
            //Növekvő elemek megjelenítése
            ElementList.Clear(); //Elemek kiürítése
            Random random = new Random(DateTime.Now.Millisecond);
            //Törtrészre alsó egészrészének generálása
            int step = 99 / ElementListDisplay.Count;
            int last =0;
            for (int i = 0; i < ElementListDisplay.Count; i++)
            {
                // The bound equals (i+1)*step - last, so last always stays below
                // (i+1)*step. The bound stays above zero and the added value is never
                // negative, so the row never decreases. With 10 elements, i=0 gives Next(9), which
                // is 0..8.
                last += random.Next(step + ((i * step) - last));
                ElementList.Add(last);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }

        private void degradeInput_button_Click(object sender, EventArgs e)
        {
            //Csökkenő elemek megjelenítése 
            ElementList.Clear();//Elemek kiürítése
            Random random = new Random(DateTime.Now.Millisecond);
            //Törtrészre alsó egészrészének generálása
            int step = 99 / ElementListDisplay.Count;
            int last = 99;
            for (int i = 0; i < ElementListDisplay.Count; i++) 
            {
                // This mirrors the ascending case. 99 - last is the total drop so far and stays
                // below (i+1)*step, so last stays above 99 - count*step, which is at least
                // 0. The row never increases.
                last -= random.Next(step + ((i * step) - (99 - last)));
                ElementList.Add(last);
                ElementListDisplay[i].Text = ElementList[i].ToString();
            }
            Restart();
        }

        //UserInput_button_Click eseménykezelője, ami az adatok manuális megadásához felelős
        private void UserInput_button_Click(object sender, EventArgs e)
        {
            // The button switches between two modes by its own text, so these strings must match
            // the texts set below exactly.
            if (UserInput_button.Text == "Input megadása")
            {
                //Minden input módosítót letiltunk, az inputok megadásáig
                RandomInput_button.Enabled = false;
                growInput_button.Enabled = degradeInput_button.Enabled = false;
                NextStep_button.Enabled = false;
                inputSize.Enabled = false;
                timerValue.Enabled = false;
                timedStart_button.Enabled = false;
                for (int i = 0; i < UserInput.Count; i++)
                {
                    ElementListDisplay[i].Visible = false; //Elemek megjelenítésének letiltása
                    // The input boxes start from the values currently shown on the labels.
                    UserInput[i].Value = Convert.ToDecimal(ElementListDisplay[i].Text);
                    UserInput[i].Visible = true;//Inputok előugrása
                }
                UserInput_button.Text = "OK"; //gomb szövegének frissítése
            }
            else if (UserInput_button.Text == "OK")
            {
                //Az elemek frissítése a felhasználói inputoknak megfelelően
                for (int i = 0; i < UserInput.Count; i++)
                {
                    ElementListDisplay[i].Text = Convert.ToInt32(UserInput[i].Value).ToString();
                    // The list is rewritten in place rather than replaced, so it keeps the same
                    // count as the labels.
                    ElementList[i] = Convert.ToInt32(UserInput[i].Value);
                    UserInput[i].Visible = false;
                    ElementListDisplay[i].Visible = true;
                }
                UserInput_button.Text = "Input megadása";

                //input módosító elemek visszaállítása
                RandomInput_button.Enabled = true;
                growInput_button.Enabled = degradeInput_button.Enabled = true;
                NextStep_button.Enabled = true;
                inputSize.Enabled = true;
                timerValue.Enabled = true;
                timedStart_button.Enabled = true;
                // Restart builds a new sorter, so the edited values are sorted from the beginning.
                Restart();
            }
        }

        //Következő lépés megtevésének függvénye
        private void NextStep()
        {
            if (!ordered)
            {
                if (!first)
                {
                    // After a swap inside the unsorted part, this click only moves the highlight
                    // one place to the right. The swap and the move then show up as separate
                    // steps. The bound keeps this advance off the last pair of the unsorted range,
                    // where the sorter is called instead so that it can end the round.
                    if (swapped && current_left < current_length - 2)//ha két szám után vagyunk, mely összehasonlítás/csere is megtörtént
                    {
                        ElementListDisplay[current_left].BackColor = parent.originalColor;
                        current_left++;
                        //léptetünk, továbbá a következő elem színe megváltozik a többi már összehasonlított elem szinétől
                        if(current_left+1 < current_length) ElementListDisplay[current_left + 1].BackColor = chosenColor;
                        swapped = false;
                    }
                    else
                    {
                        // Clearing swapped here keeps the following step from being taken as a
                        // highlight-only move.
                        if (swapped) swapped = false; 
                        bubbleSorter.NextStep(); //ha a csere még hátra van (vagy éppen úgy nevezett "megmaradt" helyzetben vagyunk)
                    }
                }
                else //első pillanat
                { 
                    // The very first step only colours the first pair and does not call the
                    // sorter. The first comparison is therefore shown before anything changes.
                    ElementListDisplay[0].BackColor = ElementListDisplay[1].BackColor = chosenColor;
                    first = false;
                }
            }
            else//ha teljesen rendezett
            {
                for (int i = 0; i < ElementListDisplay.Count; i++) ElementListDisplay[i].BackColor = parent.originalColor;
                MessageBox.Show("Az adatsor rendezett!");
            }
        }

        //NextStep_button_Click event-kezelője
        private void NextStep_button_Click(object sender, EventArgs e)
        {
            if (!ordered)
            {
                // The stop buttons being visible tells whether a run is already in progress. Only
                // the first click of a manual run changes the button texts and locks the inputs.
                if (!UserControlStop_button.Visible) //Ha ez az első lépés/nem "Idő vezérlés" üzemmód
                {
                    // When a timed run is already active, its stop button stays the only visible
                    // one.
                    if (!TimerControlStop_button.Visible) UserControlStop_button.Visible = true; //STOP_button elérhetővé tétele

                    //Module-ok elérhetetlenné tétele, gombok jellegének módoítása
                    NextStep_button.Text = "Következő lépés";
                    UserInput_button.Enabled = false;
                    RandomInput_button.Enabled = false;
                    growInput_button.Enabled = degradeInput_button.Enabled = false;
                    inputSize.Enabled = false;
                }
                NextStep(); //Következő lépés végrehajtása
            }
            else//ha teljesen rendezett
            {
                for (int i = 0; i < ElementListDisplay.Count; i++) ElementListDisplay[i].BackColor = parent.originalColor;
                MessageBox.Show("Az adatsor rendezett!");
            }
        }

        private void UserControlStop_button_Click(object sender, EventArgs e)
        {
            stop();//stop eljárás reagál a gomb megnyomására
        }

        //timedStart_button_Click event-kezelője
        private void timedStart_button_Click(object sender, EventArgs e)
        {
            //Ha a játék elindul (Idő beállítása)
            if (timedStart_button.Text == "Indítás")
            {
                //Akadályozzuk meg a kézi vezérlés indítását
                NextStep_button.Enabled = false;
                NextStep_button.Text = "Következő lépés"; 

                //Modulok zárol
                UserInput_button.Enabled = false;
                RandomInput_button.Enabled = false;
                growInput_button.Enabled = degradeInput_button.Enabled = false;
                inputSize.Enabled = false;

                timedStart_button.Text = "Szünet";

                // In the same way, a run that was started manually keeps its own stop button.
                if (!UserControlStop_button.Visible) TimerControlStop_button.Visible = true;//STOP_button elérhetővé tétele

                // The slider range is 1..10, so this interval is 100..1000 ms. For example, a
                // value of 3 gives 300 ms.
                timer.Interval = Convert.ToInt32((Convert.ToDouble(timerValue.Value) / 10) * 1000);
                timer.Start();//Időzítő aktiválása

            }
            else if (timedStart_button.Text == "Szünet")
            {
                timer.Stop();//időzítő megállítása
                timedStart_button.Text = "Indítás";//Gomb szövegének frissítése
                NextStep_button.Enabled = true;//kézi vezérlés újra elérhetősége              
            }
        }

        //timerValue_ValueChanged event handlerje
        private void timerValue_ValueChanged(object sender, EventArgs e)
        {
            //Időzítő frissítése (idő beolvasós)
            timer.Interval = Convert.ToInt32((Convert.ToDouble(timerValue.Value) / 10) * 1000);
            // The label shows seconds, for example 0.3 for a slider value of 3, while the timer
            // uses milliseconds.
            TimerTick_value_help.Text = (Convert.ToDouble(timerValue.Value) / 10).ToString();
        }

        //Időzített vezérlés alatt a timer által beállított időköznként végrehajtandó metódus
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!ordered) NextStep();//ha még nem rendezett tovább lépés a rendezésben
            else//ha teljesen rendezett
            {
                // After a finished timed run, the row stays as sorted, but stop() resets the
                // colours, the buttons and their captions, prepares a fresh sorter and releases
                // all inputs.
                stop();
                MessageBox.Show("Az adatsor rendezett!");
            }
        }

        private void TimerControlStop_button_Click(object sender, EventArgs e)
        {
            stop();//stop
        }

        //Minden módosítás után kell hívni, egy esetleges rendezés félbeszakítása esetén
        private void stop()
        {
            TimerControlStop_button.Visible = false;//STOP_button láthatósága megszűnik
            UserControlStop_button.Visible = false;
            timer.Stop();//Időzítő megállítása

            // Restart also resets the colours, so any highlight from an interrupted run is
            // cleared.
            Restart();
            //Modulok feloldása
            RandomInput_button.Enabled = true;
            growInput_button.Enabled = degradeInput_button.Enabled = true;
            inputSize.Enabled = true;
            timerValue.Enabled = true;
            timedStart_button.Enabled = true;
            NextStep_button.Enabled = true;
            UserInput_button.Enabled = true;
            NextStep_button.Text = "Indítás";//indítás szöveg visszaállítása
            timedStart_button.Text = "Indítás";
        }

        //bubbleSorter_RoundEnded eseménykezelője
        private void bubbleSorter_RoundEnded(object sender, RoundEndEventArgs e)
        {
            //Jelenleg vizsgált elem színének visszaállítása
            ElementListDisplay[current_left].BackColor = parent.originalColor;
            //Vizsgált rész eltolása
            current_left = 0;
            //Következő 2 elem beszínezése
            ElementListDisplay[current_left].BackColor = ElementListDisplay[current_left + 1].BackColor = chosenColor;

            //rendezett rész eggyel nagyobb
            current_length--;
            ElementListDisplay[current_length].BackColor = finishedColor;
        }

        //bubbleSorter_NumbersSwapped eseménykezelője
        private void bubbleSorter_NumbersSwapped(object sender, SwapNumbersEventArgs e)
        {
            //Az elemek cseréje a megjelenítő elemeken
            Swap(e.Left_index, e.Right_index);
            // A swap whose right index is already in the finished range does not set swapped, so
            // no highlight-only step follows it.
            if (e.Right_index < current_length) swapped = true; //ha nem a rendezett tartományba kerültek csere
        }

        //bubbleSorter_IndexChanged eseménykezelője
        private void bubbleSorter_IndexChanged(object sender, IndexChangeEventArgs e)
        {
            //Jelenleg vizsgált elemek beszínezése
            ElementListDisplay[current_left].BackColor = parent.originalColor;
            current_left = e.Left_index;
            // The check keeps the highlight from recolouring an element that is already finished.
            if (current_left + 1 < current_length) ElementListDisplay[current_left + 1].BackColor = chosenColor;
        }

        //bubbleSorter_Completed eseménykezelője
        private void bubbleSorter_Completed(object sender, CompleteEventArgs e)
        {
            ordered = true; //rendezettség igazra állítva
        }

        //Elemek cseréjének felelős metódus
        private void Swap(int i, int j)
        {
            // Only the label texts are exchanged here, so the display follows the swap reported by
            // the sorter.
            string x = ElementListDisplay[i].Text;
            ElementListDisplay[i].Text = ElementListDisplay[j].Text;
            ElementListDisplay[j].Text = x;
        }

        //Az ablak bezárásának eseménykezelője, ami beállítja ismét, hogy engedélyezett a bemutatók megnyitása
        private void Bemutatasok_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This lets the parent window open a demonstration again.
            parent.Demonstrating = false;
        }

        //Ablak bezárásának eseménykezelője, ami rákérdez arra hogy valóban bezárja e az ablakot
        private void Bemutatasok_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is paused while the confirmation box is open, so no step is taken behind
            // it. If the user answers No, the timer's earlier state is restored.
            bool actual_tick_state = timer.Enabled; //Az idő vezérlés jelenlegi állapota
            timer.Stop(); //Törtnt felfüggesztés abban az esetben ha épp futott
            DialogResult result = MessageBox.Show("Biztosan be akarja zárni a bemutató ablakot?", "Bezárás", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                timer.Enabled = actual_tick_state; //Az időzítő visszatérése a nyitások elötti állapotába
                e.Cancel = true; //bezárás megszüntetése
            }
            else e.Cancel = false; //engedély a bezárásra
        }
    }
}
