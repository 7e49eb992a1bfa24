using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rendezesek
{
    public class Verseny : Form
    {
        Kezdo parent;//referencia a fòmenūre
        List<Label> ElementListDisplay;//az adatsorum megjelenítésére
        List<Label> ResultDisplay;//az eredmény megjelenítésére
        List<NumericUpDown> UserInput;//UserInput megjelenítésére
        List<int> ElementList;//a listérfogall
        List<int> Result;//eredmény
        List<int> StartList;//a lista a futás kezdetén, ebből kapják vissza a levelek az értéküket
        TournamentSorter tournamentSorter;//referencia a versenyrendezésre

        int start_index,//a bejárás kezdőértéke
        count,//a tagok száma
        left_index, right_index,//aktualizálja az aktaulis két elem indexét
        eliminated_index;//a körben kiszorult elem indexe
        //események megjelenítéshez
        bool willSwap, ordered, newRound, colorBack, resultAdd, stepBack;
        Bitmap bitmap;//az ablak megjelenítésére
        Button NextStep_button,//addig fut, amíg NextStep nincs meghívva
        RandomInput_button,//a kiinduló input véletlenszerûen készül
        UserInput_button,//a felhasználó maga adja meg az inputot
        timedStart_button,//meghatározott idõközönként történik a megjelenítés
        UserControlStop_button,//stop a NextStepnél
        TimerControlStop_button,//stop a timed_startnál
        growInput_button, degradeInput_button;
        Label Result_helper,//az eredmény label felett
        inputSize_help, UserControl_help, TimerControl_help, TimerTick_help, TimerTick_value_help;//kiíratásokhoz
        NumericUpDown inputSize;//Input méretének a paraméterezéséhez
        TrackBar timerValue;
        Color origColor, finishedColor, unusedColor;//a színek állandók
        Timer timer;//az időzített lejátszáshoz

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
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(960, 420);
            this.Name = "Verseny";
            this.Text = "Versenyrendezés";
            this.FormClosed += new FormClosedEventHandler(this.Verseny_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.Verseny_FormClosing);
            this.ResumeLayout(false);
        }

        public Verseny(Kezdo parent_)
        {
            parent = parent_;
            parent.Demonstrating = true;//Azt hívja meg, hogy megnyílt a bemutató ablak
            ElementListDisplay = new List<Label>();
            UserInput = new List<NumericUpDown>();
            ResultDisplay = new List<Label>();
            ElementList = new List<int>();
            Result = new List<int>();

            InitializeComponent();
            origColor = Color.Beige;
            finishedColor = Color.Gray;
            unusedColor = Color.FromArgb(200, 200, 210);
            //eredmény labeleinek egyedi színét megadjuk
            parent.resultColor = Color.FromArgb(100, 150, 200);
            Paint += new PaintEventHandler(this.Verseny_Paint);

            AutoSize = false;//az ablak méretét nem adjuk meg mindíg

            inputSize = new NumericUpDown();
            inputSize.Value = new decimal(8);//8 adunk meg kezdő értéknek
            Result_helper = new Label();//eredmény label

            GenerateList();//generálja a listát
            GenerateLabels();//generálja az indexássál viselt labelet

            //az input Size paraméterezése
            UserInput_button = new Button();
            UserInput_button.Location = new Point(15, 25);
            UserInput_button.AutoSize = false;
            UserInput_button.Size = new Size(115, 23);
            UserInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            UserInput_button.Text = "Input megadása";
            UserInput_button.Click += new EventHandler(UserInput_button_Click);
            Controls.Add(UserInput_button);

            RandomInput_button = new Button();
            RandomInput_button.Location = new Point(UserInput_button.Location.X, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            RandomInput_button.AutoSize = false;
            RandomInput_button.Size = UserInput_button.Size;
            RandomInput_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            RandomInput_button.Text = "Véletlenszerű input";
            RandomInput_button.Click += new EventHandler(RandomInput_button_Click);
            Controls.Add(RandomInput_button);

            growInput_button = new Button();
            growInput_button.AutoSize = false;
            growInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            growInput_button.Location = new Point(RandomInput_button.Location.X + RandomInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            growInput_button.BackgroundImage = new Bitmap("nyil_fel.jpg");
            Controls.Add(growInput_button);
            growInput_button.Click += new EventHandler(growInput_button_Click);

            degradeInput_button = new Button();
            degradeInput_button.AutoSize = false;
            degradeInput_button.Size = new Size(18, RandomInput_button.Size.Height);
            degradeInput_button.Location = new Point(growInput_button.Location.X + growInput_button.Size.Width + 5, UserInput_button.Location.Y + UserInput_button.Size.Height + 10);
            degradeInput_button.BackgroundImage = new Bitmap("nyil_le.jpg");
            Controls.Add(degradeInput_button);
            degradeInput_button.Click += new EventHandler(degradeInput_button_Click);

            inputSize_help = new Label();
            inputSize_help.Location = new Point(RandomInput_button.Location.X, RandomInput_button.Location.Y + RandomInput_button.Size.Height + 15);
            inputSize_help.AutoSize = false;
            inputSize_help.Size = new Size(70, 20);
            inputSize_help.TextAlign = ContentAlignment.MiddleLeft;
            inputSize_help.BackColor = Color.Transparent;
            inputSize_help.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            inputSize_help.Text = "Input méret:";
            Controls.Add(inputSize_help);

            //Constraint: a méret 2 és 16 között lehet
            inputSize.Location = new Point(inputSize_help.Location.X + inputSize_help.Size.Width + 3, inputSize_help.Location.Y);
            inputSize.AutoSize = false;
            inputSize.Size = new Size(50, 25);
            inputSize.Minimum = new decimal(2);
            inputSize.Maximum = new decimal(16);
            Controls.Add(inputSize);
            inputSize.ValueChanged += new EventHandler(inputSize_ValueChanged);

            //a két lehetőség vezerlésének paraméterezése
            UserControl_help = new Label();
            UserControl_help.Location = new Point(inputSize_help.Location.X, inputSize_help.Location.Y + inputSize_help.Size.Height + 20);
            UserControl_help.AutoSize = false;
            UserControl_help.Size = new Size(170, 30);
            UserControl_help.TextAlign = ContentAlignment.MiddleLeft;
            UserControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9, FontStyle.Bold);
            UserControl_help.Text = "Kézi vezérlésű lejátszás";
            UserControl_help.BackColor = Color.Transparent;
            Controls.Add(UserControl_help);

            NextStep_button = new Button();
            NextStep_button.Location = new Point(UserControl_help.Location.X + 30, UserControl_help.Location.Y + UserControl_help.Size.Height + 3);
            NextStep_button.AutoSize = false;
            NextStep_button.Size = new Size(100, 23);
            NextStep_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            NextStep_button.Text = "Indítás";
            NextStep_button.Click += new EventHandler(NextStep_button_Click);
            Controls.Add(NextStep_button);

            UserControlStop_button = new Button();
            UserControlStop_button.Location = new Point(NextStep_button.Location.X
                + NextStep_button.Size.Width + 5, NextStep_button.Location.Y);
            UserControlStop_button.AutoSize = false;
            UserControlStop_button.Size = new Size(20, 23);
            UserControlStop_button.Font = new Font(UserControlStop_button.Font.FontFamily, 9, FontStyle.Regular);
            UserControlStop_button.Text = "X";
            UserControlStop_button.BackColor = Color.Red;
            UserControlStop_button.Visible = false;    // amíg NextStep() nem lesz hívva, addig nem megjelenõthetõ
            Controls.Add(UserControlStop_button);
            UserControlStop_button.Click += new EventHandler(UserControlStop_button_Click);

            TimerControl_help = new Label();
            TimerControl_help.Location = new Point(UserControl_help.Location.X,
                NextStep_button.Location.Y + NextStep_button.Size.Height + 15);
            TimerControl_help.AutoSize = false;
            TimerControl_help.Size = new Size(170, 30);
            TimerControl_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerControl_help.Font = new Font(UserControl_help.Font.FontFamily, 9, FontStyle.Bold);
            TimerControl_help.Text = "Időzített lejátszás";
            TimerControl_help.BackColor = Color.Transparent;
            Controls.Add(TimerControl_help);

            timerValue = new TrackBar();
            timerValue.Location = new Point(TimerControl_help.Location.X + 5, TimerControl_help.Location.Y + TimerControl_help.Size.Height + 3);
            timerValue.AutoSize = false;
            timerValue.Size = new Size(90, 25);
            timerValue.Maximum = 10;
            timerValue.Minimum = 1;
            timerValue.BackColor = Color.LightGray;
            timerValue.Text = "Időzített lejátszás";
            Controls.Add(timerValue);
            timerValue.ValueChanged += new EventHandler(timerValue_ValueChanged);

            TimerTick_help = new Label();
            TimerTick_help.Location = new Point(timerValue.Location.X + timerValue.Size.Width + 3, timerValue.Location.Y - 2);
            TimerTick_help.AutoSize = false;
            TimerTick_help.Size = new Size(45, 20);
            TimerTick_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerTick_help.Font = new Font(UserControl_help.Font.FontFamily, 7, FontStyle.Regular);
            TimerTick_help.Text = "Időköz:";
            TimerTick_help.BackColor = Color.Transparent;
            Controls.Add(TimerTick_help);

            TimerTick_value_help = new Label();
            TimerTick_value_help.Location = new Point(TimerTick_help.Location.X + TimerTick_help.Size.Width, TimerTick_help.Location.Y + 3);
            TimerTick_value_help.AutoSize = false;
            TimerTick_value_help.Size = new Size(25, 15);
            TimerTick_value_help.TextAlign = ContentAlignment.MiddleLeft;
            TimerTick_value_help.Font = new Font(UserControl_help.Font.FontFamily, 7, FontStyle.Italic);
            TimerTick_value_help.BorderStyle = BorderStyle.FixedSingle;
            TimerTick_value_help.BackColor = Color.Transparent;
            TimerTick_value_help.Text = "0.1";
            Controls.Add(TimerTick_value_help);

            timer = new Timer();
            timer.Tick += new EventHandler(timer_Tick);

            timerValue.Value = 1;//legyen a legelső értéke a trackbarnak a 0.1


            timedStart_button = new Button();
            timedStart_button.Location = new Point(NextStep_button.Location.X, timerValue.Location.Y + timerValue.Size.Height + 3);
            timedStart_button.AutoSize = false;
            timedStart_button.Size = new Size(100, 23);
            timedStart_button.Font = new Font(new FontFamily("Comic Sans MS"), 8, FontStyle.Regular);
            timedStart_button.Text = "Indítás";
            Controls.Add(timedStart_button);
            timedStart_button.Click += new EventHandler(timedStart_button_Click);

            TimerControlStop_button = new Button();
            TimerControlStop_button.Location = new Point(timedStart_button.Location.X
                + timedStart_button.Size.Width + 5, timedStart_button.Location.Y);
            TimerControlStop_button.AutoSize = false;
            TimerControlStop_button.Size = new Size(20, 23);
            TimerControlStop_button.Font = new Font(TimerControlStop_button.Font.FontFamily, 9, FontStyle.Regular);
            TimerControlStop_button.Text = "X";
            TimerControlStop_button.BackColor = Color.Red;
            TimerControlStop_button.Visible = false;    // amíg NextStep() nem lesz hívva, addig nem megjelenõthetõ
            Controls.Add(TimerControlStop_button);
            TimerControlStop_button.Click += new EventHandler(TimerControlStop_button_Click);

            Result_helper.AutoSize = false;
            Result_helper.Size = new Size(100, 30);
            Result_helper.Font = new Font(Result_helper.Font.FontFamily, 10, FontStyle.Bold);
            Result_helper.BackColor = Color.Transparent;
            Result_helper.Text = "Eredmény:";
            Controls.Add(Result_helper);

            DrawMenuLine();

            Refresh();
        }

        /// <summary>
        /// Generálja az adatsort, majd elé a fa belső csúcsainak megfelelő -1 elemeket; ha a méret nem 2 hatványa, a fel nem használt helyeket -2-vel jelöli.
        /// </summary>
        void GenerateList()
        {
            // The list is a heap-ordered array of the tree: internal nodes first, then the count
            // leaves. Slot i has its parent at ParentIndexSearch(i).
            count = Convert.ToInt32(inputSize.Value);//a méret (NumericUpDown) count-ba írása
            Random rand = new Random(System.DateTime.Now.Millisecond); //random generátor létrehozása

            for (int i = 0; i < count; i++)//lista generálása: adatsor a paraméterben megadott mérettel (ElementList) (pl.: + input: 18 12 61 44 88 5)
                ElementList.Add(rand.Next(99));

            int p = 1;
            // Each pass puts p placeholder (-1) internal nodes in front of the leaves, with p = 1,
            // 2, 4, … while p < count. For count 6 this adds 1+2+4 = 7 slots, so the list holds 13
            // items and the leaves start at index 7.
            while (p < count)              //hozzáadunk K-1 darab -1 elemet a kezdõértékkel adatsorhoz (lista)    ( pl.: 18 12 61 | 44 | 88 5 -1 | -1)    (adatsor + block)
            {
                for (int i = 0; i < p; i++)
                {
                    ElementList.Insert(0, -1);
                }
                p *= 2;
            }
            // j is the number of internal slots a full tree over p leaves would have. For count 6,
            // p ends at 8 and j is 7.
            int j = p - 1;

            // Only when count is not a power of two are some internal slots marked -2. These slots
            // are drawn in unusedColor and skipped when colouring.
            if (count < (p - 1))                //ha nem 2 legmagasabb hatványa lett a méret: 5,6 7
            {
                int not = j,
                    j_ind = ElementList.Count - count - 1;    //a hozzáadásnál ez a lista utolsó elemének az indexe, ami nem lehet -1, ezért felkell cserélni
                while (count < not)
                {

                    ElementList[j_ind] = -2;
                    // Only an odd index is a left child. If its right sibling (old + 1) is also
                    // -2, the parent is unused too, and the marking climbs upward until a parent
                    // with a used child or the root.
                    if (j_ind % 2 == 1)
                    {
                        int par = ParentIndexSearch(j_ind);
                        int old = j_ind;
                        while (par > 0 && ElementList[old + 1] == -2)
                        {
                            ElementList[par] = -2;
                            old = par;
                            par = ParentIndexSearch(par);
                        }
                    }
                    // Each pass lowers not by 2 and moves one slot to the left, so the loop stops
                    // once not is no longer above count.
                    not -= 2;
                    j_ind--;
                }
            }

                // A new sorter is built over the new list. The view only reacts to its four
                // events, so all four handlers must be attached before the first step.
                tournamentSorter = new TournamentSorter(ElementList);   //TournamentSorter létrehozása
                tournamentSorter.NumbersSwapped += new SwapNumbers(tournamentSorter_NumbersSwapped);    //eseményfigyelõk létrehozása
                tournamentSorter.RoundEnded += new RoundEnd(tournamentSorter_RoundEnded);
                tournamentSorter.IndexChanged += new IndexChange(tournamentSorter_IndexChanged);
                tournamentSorter.Completed += new Complete(tournamentSorter_Completed);
                StartList = new List<int>(ElementList);

                //az esemény vezérléshez használt bool változók induló értéke mind false kell, hogy legyen
                willSwap = stepBack = ordered = newRound = colorBack = resultAdd = false;
            }

        //lista eleminek a paraméterezése
        void GenerateLabels()
        {
            // start_index is the first leaf slot. aux is the largest power of two with aux*2 below
            // the list length. For 13 items aux becomes 8 and start_index 7.
            int aux = 1;
            while (aux * 2 < ElementList.Count) aux *= 2;
            start_index = aux - 1;//a fa bejárásának kezdete az aux-1 lesz

            int new_x = 2000,//x, y: a törzs megjelenítésének indítása, new_y: a levelek megjelenítésének indítása
                y = 50, parent_count = 1,
                left_count = 1,//gyökérelem szintjének megfelelõ szint csúsztatása
                i;
            aux = 0;
            // The layer count is floor(log2(length)) + 1. For 13 items that is 4 layers, of 1, 2,
            // 4 and 8 slots. The last layer is only partly filled, and the Count guard stops it.
            for (int layer = 0; layer < Math.Floor(Math.Log(ElementList.Count, 2)) + 1; layer++)//mind a törzs, mind a levelek esetében szinteket kell lépni
            {                                                                               //a szintek száma: Math.Floor(log_2 (Adatsor mérete)) + 1
                for (i = 0; i < parent_count; i++)//a szint elemeinek bejárása
                {
                    if (ElementListDisplay.Count < ElementList.Count)//ha kisebb mint a méret
                    {
                        //után létrehoz egy új labelt, amelynek a színe kezdetben origColor (Bézs)
                        ElementListDisplay.Add(new Label());
                        ElementListDisplay[ElementListDisplay.Count - 1].AutoSize = false;
                        ElementListDisplay[ElementListDisplay.Count - 1].Size = new Size(60, 25);
                        //a label X-e: a szinten az i-edik mező két szélének középpontja, 170-nel eltolva
                        aux = (i * (new_x / (2 * parent_count)) + (i + 1) * (new_x / (2 * parent_count))) / 2;
                        // Each layer is drawn 50 pixels below the previous one, because left_count
                        // grows by one per layer.
                        ElementListDisplay[ElementListDisplay.Count - 1].Location = new Point(aux + 170, y * left_count);
                        ElementListDisplay[ElementListDisplay.Count - 1].BorderStyle = BorderStyle.FixedSingle;
                        ElementListDisplay[ElementListDisplay.Count - 1].TextAlign = ContentAlignment.MiddleCenter;
                        ElementListDisplay[ElementListDisplay.Count - 1].Font = new Font(ElementListDisplay[ElementListDisplay.Count - 1].Font.FontFamily, 10, FontStyle.Regular);
                        // Only real data shows its number. Placeholders (-1) stay blank, and
                        // unused slots (-2) get "-1" written in a different colour below.
                        if (ElementList[ElementListDisplay.Count - 1] >= 0)//amikre fel kell tötli, csak azt (ez pont az adatsor mérete, nekünk az adatsor az adatsor mérete + block)
                            ElementListDisplay[ElementListDisplay.Count - 1].Text = ElementList[ElementListDisplay.Count - 1].ToString();
                        ElementListDisplay[ElementListDisplay.Count - 1].BackColor = origColor;
                        if (ElementList[ElementListDisplay.Count - 1] == -2)
                        {
                            ElementListDisplay[ElementListDisplay.Count - 1].Text = "-1";
                            ElementListDisplay[ElementListDisplay.Count - 1].BackColor = unusedColor;
                            ElementListDisplay[ElementListDisplay.Count - 1].Refresh();
                        }
                        Controls.Add(ElementListDisplay[ElementListDisplay.Count - 1]);//elemek hozzáadása a Controls-hoz (megjelenítéshez)
                        // Only leaf slots get a hidden NumericUpDown over them. UserInput[k]
                        // therefore belongs to leaf start_index + k, which the input button relies
                        // on.
                        if (ElementListDisplay.Count - 1 >= ElementList.Count - count)//UserInput hozzáadása a Controls-hoz (megjelenítéshez) ugyanazon méretben, ugyanarra a helyre, de alapból eltüntetjük, mikor erre sor kerülne
                        {
                            UserInput.Add(new NumericUpDown());
                            UserInput[UserInput.Count - 1].AutoSize = false;
                            UserInput[UserInput.Count - 1].Size = ElementListDisplay[ElementListDisplay.Count - 1].Size;
                            UserInput[UserInput.Count - 1].Location = ElementListDisplay[ElementListDisplay.Count - 1].Location;
                            // The 0–99 range matches the generators, which never produce more than
                            // 98.
                            UserInput[UserInput.Count - 1].Minimum = new decimal(0);
                            UserInput[UserInput.Count - 1].Maximum = new decimal(99);
                            Controls.Add(UserInput[UserInput.Count - 1]);
                            UserInput[UserInput.Count - 1].Visible = false;
                        }
                    }
                }

                parent_count *= 2;//szint: 1, 1+2, 3 + 4
                left_count++;
            }

            //az alsó rész paraméterezése: főleg az eredmények megjelenítése
            new_x = 110;//az eredménysor kezdő X-éhez
            int new_y = ElementListDisplay[ElementListDisplay.Count - 1].Location.Y + 100;

            //XxY: a results mérete a méretétõl függõen
            Size current_size = new Size();
            current_size.Height = ElementListDisplay[0].Size.Height;
            // With 16 leaves the result row would get too wide, so each result label is half the
            // normal width.
            if (ElementListDisplay.Count >= 16)
                current_size.Width = ElementListDisplay[0].Size.Width / 2;
            else current_size.Width = ElementListDisplay[0].Size.Width;

            //helye az eredménynek (helpert kell menetközben paraméterezni hozzá)
            Result_helper.Location = new Point(new_x + 100, new_y - 30);
            // There is one result label for each leaf, so ResultDisplay.Count equals count.
            for (i = start_index; i < ElementList.Count; i++)
            {
                //formlák ugyanazok, mint az elõzõknél
                ResultDisplay.Add(new Label());
                ResultDisplay[i - start_index].AutoSize = false;
                ResultDisplay[i - start_index].Size = current_size;
                ResultDisplay[i - start_index].Location = new Point(new_x + 125, new_y);
                new_x += ResultDisplay[i - start_index].Size.Width + 1;
                ResultDisplay[i - start_index].TextAlign = ContentAlignment.MiddleCenter;
                ResultDisplay[i - start_index].Font = new Font(ResultDisplay[i - start_index].Font.FontFamily, 10, FontStyle.Regular);
                ResultDisplay[i - start_index].BackColor = parent.resultColor;
                Controls.Add(ResultDisplay[i - start_index]);
            }
            //az ablak méretének a paraméterezése: az eredménysor vagy a menü alja alapján
            Size formSize;
            // The null check is needed because the constructor calls this before timedStart_button
            // exists. On later resizes, the window height follows whichever is lower: the menu or
            // the result row.
            if (timedStart_button != null && ResultDisplay[0].Location.Y + ResultDisplay[0].Size.Height <= timedStart_button.Location.Y)
            {
                formSize = new Size(1200, timedStart_button.Location.Y + 80);
            }
            else
            {
                formSize = new Size(1200, ResultDisplay[0].Location.Y + ResultDisplay[0].Size.Height + 80);
            }
            // Minimum and maximum are set equal to the size, so the window cannot be resized by
            // the user.
            Size = formSize;
            MinimumSize = formSize;
            MaximumSize = formSize;

            // The bitmap is created here, sized to the form. DrawMenuLine and Verseny_Paint depend
            // on that having happened first.
            parent.InitializeBitmap(ref bitmap, this);//a kirajzolással elmetódus hívása
            DrawTree();//fa kirajzolása
            Refresh();//újrákirajzoltatás
        }

        /// <summary>
        /// paraméterezi egy újragenerálására. Ez akkor kell, amikor újraadjuk a Input méretének értékét a méretnek
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void inputSize_ValueChanged(object sender, EventArgs e)
        {
            //újrakezdjük a labeleket, hogy a méret megváltozzon, elõször törli a listaelemeket
            ElementList.Clear();
            // The old labels and inputs are disposed, which also takes them off the form, before
            // the lists are rebuilt for the new size.
            for (int i = 0; i < ElementListDisplay.Count; i++) ElementListDisplay[i].Dispose();
            for (int i = 0; i < UserInput.Count; i++) UserInput[i].Dispose();
            for (int i = 0; i < ResultDisplay.Count; i++) ResultDisplay[i].Dispose();
            ElementListDisplay.Clear();
            UserInput.Clear();
            ResultDisplay.Clear();
            Result.Clear();
            //aztán megint létrehozza és paraméterezi
            GenerateList();
            GenerateLabels();
            DrawMenuLine();
            Refresh();
        }

        /// <summary>
        /// A bitmap-et rajzolja ki az ablakra
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Verseny_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // All lines are drawn once onto the bitmap, and each paint only copies that image. The
            // lines therefore stay under the labels, which are separate controls.
            g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
        }

        /// <summary>
        /// A menü elválasztó vonalait rajzolja a bitmap-re
        /// </summary>
        void DrawMenuLine()
        {
            // This runs from the constructor and after each change of the input size, each time
            // after GenerateLabels has created the bitmap.
            Graphics g = Graphics.FromImage(bitmap);
            Pen pen = new Pen(Color.FromArgb(140, 130, 150));
            int x = RandomInput_button.Location.X + RandomInput_button.Size.Width + 60;
            int y = inputSize.Location.Y + inputSize.Size.Height + 10;
            //bal felsõ sarok vonalai
            g.DrawLine(pen, x, 40, x, y);
            g.DrawLine(pen, x, y, 30, y);
            //középsõ elemek vonalai
            y = UserControl_help.Location.Y + UserControl_help.Size.Height;
            g.DrawLine(pen, x, y, x, NextStep_button.Location.Y + NextStep_button.Size.Height + 10);
            y = NextStep_button.Location.Y + NextStep_button.Size.Height + 10;
            g.DrawLine(pen, x, y, 30, y);
            //harmadik rész
            y = TimerControl_help.Location.Y + TimerControl_help.Size.Height;
            g.DrawLine(pen, x, y, x, timedStart_button.Location.Y + timedStart_button.Size.Height + 10);
            y = timedStart_button.Location.Y + timedStart_button.Size.Height + 10;
            g.DrawLine(pen, x, y, 30, y);
            //képfelszabdítása
            pen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// A fát rajzolja meg (a formára/bitmap-re)
        /// </summary>
        void DrawTree()
        {
            Pen pen;
            Graphics g = Graphics.FromImage(bitmap);
            pen = new Pen(Color.Black);
            int x, y;

            //minden elemet (a gyökér kivételével) összekötünk a szülőjével
            for (int i = 1; i < ElementList.Count; i++)
            {
                //x: a label közepe, y: a label teteje
                x = ElementListDisplay[i].Location.X + ElementListDisplay[i].Width / 2; 
                y = ElementListDisplay[i].Location.Y;
                // Each link is three segments: up two thirds of the label height from the child's
                // top, across to the parent's centre, then up to the parent's top.
                g.DrawLine(pen, x, y, x, y - 2 * (ElementListDisplay[i].Height / 3));
                y -= 2 * (ElementListDisplay[i].Height / 3);
                int par = ParentIndexSearch(i);
                g.DrawLine(pen, x, y, ElementListDisplay[par].Location.X + ElementListDisplay[par].Width / 2, y);
                x = ElementListDisplay[par].Location.X + ElementListDisplay[par].Width / 2;
                g.DrawLine(pen, x, y, x, ElementListDisplay[par].Location.Y);
            }

            g.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// A fából mondja ki milyen indexen van a szülő
        /// </summary>
        /// <param name="index">gyerek indexe</param>
        /// <returns></returns>
        Int32 ParentIndexSearch(int index)
        {
            // This is the heap parent of a 0-based index: (index+1)/2 − 1, rounded down. Indices 1
            // and 2 give 0, and indices 5 and 6 give 2.
            return (index + 1) / 2 - 1;
        }

        /// <summary>
        /// Ezt attól hívják meg, hogy Indítás után minden interaktívan paraméterezhetõ: mind az input méretét, mind az eredeti adatsort
        /// </summary>
        void Restart()
        {
            // StartList holds the list as it was when the sorter was built, so every leaf gets
            // back the value it had when the run started.
            for (int counter = 0; counter < ElementListDisplay.Count; counter++)
            {
                if (ElementListDisplay[counter].BackColor != unusedColor)
                    ElementListDisplay[counter].BackColor = origColor;
                if (counter < ResultDisplay.Count)
                {
                    ResultDisplay[counter].Text = "";
                    ResultDisplay[counter].BackColor = parent.resultColor;
                }
                // The internal slots are emptied, except those marked unused, which keep their
                // "-1" text.
                if (counter < ElementListDisplay.Count - count)
                {
                    if (ElementListDisplay[counter].BackColor != unusedColor)
                        ElementListDisplay[counter].Text = "";
                }
                else
                {
                    // Only leaves the previous run set to -1 are refilled. Leaves never reached
                    // keep their value.
                    if (ElementList[counter] == -1)
                    {
                        ElementList[counter] = StartList[counter];
                        ElementListDisplay[counter].Text = StartList[counter].ToString();
                    }
                }
            }
            // Restarting rebuilds the sorter on the restored list, so the next run starts from the
            // original leaves.
            tournamentSorter = new TournamentSorter(ElementList);
            tournamentSorter.NumbersSwapped += new SwapNumbers(tournamentSorter_NumbersSwapped);
            tournamentSorter.RoundEnded += new RoundEnd(tournamentSorter_RoundEnded);
            tournamentSorter.IndexChanged += new IndexChange(tournamentSorter_IndexChanged);
            tournamentSorter.Completed += new Complete(tournamentSorter_Completed);
            StartList = new List<int>(ElementList);

            //események befejeztének a dolgai induló állapotba kell, hogy kerüljenek
            willSwap=stepBack=ordered=newRound=colorBack=resultAdd=false;
            Result.Clear();
        }

        void RandomInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();    //töröljük a paraméterlistát
            Random rand = new Random(System.DateTime.Now.Millisecond);    //random generátor létrehozása
            for (int i = 0; i < count; i++)                            //lista generálása
            {
                ElementList.Add(rand.Next(99));    //pl. + input: 18 12 61 44 88 5
                // Leaf labels are the last count labels. Index i of the data lines up with label
                // ElementListDisplay.Count − count + i.
                ElementListDisplay[ElementListDisplay.Count - count + i].Text = ElementList[i].ToString();
            }
            int j = 1;
            // This adds the same placeholders as GenerateList, so the leaves again start at
            // start_index.
            while (j < count)    //hozzáadunk K-1 darab -1 elemet a kezdõértékkel adatsorhoz (lista)    ( pl.: 18 12 61 | 44 | 88 5 -1 | -1)    (adatsor + block)
            {
                for (int i = 0; i < j; i++)
                {
                    ElementList.Insert(0, -1);
                }
                j *= 2;
            }
            Restart();    //újrakezdés utasítási blokk meghívása
        }

        void growInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();    //töröljük a paraméterlistát
            Random rand = new Random(System.DateTime.Now.Millisecond);    //random generátor létrehozása
            // increase is the integer step 99 / count. For count 8 it is 12.
            int increase = 99 / count;
            int num = 0;
            for (int i = 0; i < count; i++)                            //lista generálása
            {
                // The added amount is below (i+1)*increase − num, so num never drops and stays
                // below (i+1)*increase. The leaves come out in non-decreasing order, all below 99.
                num += rand.Next(increase + (i * increase - num));
                ElementList.Add(num);    //pl. + input: 18 12 61 44 88 5
                ElementListDisplay[ElementListDisplay.Count - count + i].Text = ElementList[i].ToString();
            }
            int j = 1;
            while (j < count)    //hozzáadunk K-1 darab -1 elemet a kezdõértékkel adatsorhoz (lista)    ( pl.: 18 12 61 | 44 | 88 5 -1 | -1)    (adatsor + block)
            {
                for (int i = 0; i < j; i++)
                {
                    ElementList.Insert(0, -1);
                }
                j *= 2;
            }
            Restart();    //újrakezdés utasítási blokk meghívása
        }

        void degradeInput_button_Click(object sender, EventArgs e)
        {
            ElementList.Clear();    //töröljük a paraméterlistát
            Random rand = new Random(System.DateTime.Now.Millisecond);    //random generátor létrehozása
            int increase = 99 / count;
            int num = 99;
            for (int i = 0; i < count; i++)                            //lista generálása
            {
                // This mirrors the ascending case. It starts from 99 and subtracts amounts bounded
                // the same way, so the leaves come out in non-increasing order.
                num -= rand.Next(increase + (i * increase - (99 - num)));
                ElementList.Add(num);    //pl. + input: 18 12 61 44 88 5
                ElementListDisplay[ElementListDisplay.Count - count + i].Text = ElementList[i].ToString();
            }
            int j = 1;
            while (j < count)    //hozzáadunk K-1 darab -1 elemet a kezdõértékkel adatsorhoz (lista)    ( pl.: 18 12 61 | 44 | 88 5 -1 | -1)    (adatsor + block)
            {
                for (int i = 0; i < j; i++)
                {
                    ElementList.Insert(0, -1);
                }
                j *= 2;
            }
            Restart();    //újrakezdés utasítási blokk meghívása
        }

        void UserInput_button_Click(object sender, EventArgs e)
        {
            // The button text doubles as its state: "Input megadása" opens editing, "OK" saves it.
            if (UserInput_button.Text == "Input megadása")    //általános gomb
            {
                // While the inputs are shown, every control that could change the list or start a
                // run is disabled.
                RandomInput_button.Enabled = false;
                growInput_button.Enabled = degradeInput_button.Enabled =  false;
                NextStep_button.Enabled = false;
                inputSize.Enabled = false;
                timerValue.Enabled = false;
                timedStart_button.Enabled = false;
                for (int i = 0; i < UserInput.Count; i++)
                {
                    ElementListDisplay[ElementListDisplay.Count - count + i].Visible = false;
                    // Each box starts from the value its leaf label currently shows.
                    UserInput[i].Value = Convert.ToDecimal(ElementListDisplay[ElementList.Count - count + i].Text);
                    UserInput[i].Visible = true;
                }
                UserInput_button.Text = "OK";
            }
            else if (UserInput_button.Text == "OK")
            {
                for (int i = 0; i < UserInput.Count; i++)
                {
                    ElementListDisplay[ElementListDisplay.Count - count + i].Text = Convert.ToInt32(UserInput[i].Value).ToString();
                    // The typed values are written into the leaf part of ElementList before
                    // Restart builds a new sorter from it.
                    ElementList[ElementList.Count - count + i] = Convert.ToInt32(UserInput[i].Value);
                    UserInput[i].Visible = false;
                    ElementListDisplay[ElementListDisplay.Count - count + i].Visible = true;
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
        /// Megkeresi a levelek között azt az indexet, amelyen a gyökér értéke áll
        /// </summary>
        /// <returns></returns>
        int FindIndex()
        {
            // The search starts at the first leaf, so it finds the leftmost leaf equal to the root
            // value. If none matches, it returns ElementList.Count.
            int index = start_index;
            while (index < ElementList.Count && ElementList[index] != ElementList[0]) index++;
            return index;
        }

        /// <summary>
        /// Törli a fa belső elemeinek feliratát (a fel nem használt elemek kivételével)
        /// </summary>
        void ClearUpperLevels()
        {
            for (int i = 0; i < start_index; i++)
                if (ElementListDisplay[i].BackColor != unusedColor)
                    ElementListDisplay[i].Text = "";
        }

        //a timerValue nagyítása
        void timerValue_ValueChanged(object sender, EventArgs e)
        {
            // The trackbar range 1–10 maps to 0.1–1.0 s: a value of 3 gives 300 ms.
            timer.Interval = Convert.ToInt32(Convert.ToDouble(timerValue.Value) / 10 * 1000);
            TimerTick_value_help.Text = (Convert.ToDouble(timerValue.Value) / 10).ToString();
        }

        /// <summary>
        /// Arra szolgál, hogy továbblépjen a fa bejárására [generálásra], szóval végigvezetõd algoritmusnak főleg
        /// </summary>
        void NextStep()
        {
            // Each call makes exactly one visible change. The colours from the previous step are
            // reset first, then the first matching state below is shown, and the sorter itself
            // moves only when no display state is pending.
            if (colorBack)
            {
                //visszaszínezzük       szülőelem        pirosak            /(első)           és másik elem    a kick-eddel érintettek
                if (ElementListDisplay[tournamentSorter.Par].BackColor != unusedColor)
                    ElementListDisplay[tournamentSorter.Par].BackColor = origColor;
                if (ElementListDisplay[left_index].BackColor != finishedColor && ElementListDisplay[left_index].BackColor != unusedColor)
                    ElementListDisplay[left_index].BackColor = origColor;
                // The right index can fall past the end of the list for the last leaf, so it is
                // checked before indexing.
                if (right_index < ElementList.Count && ElementListDisplay[right_index].BackColor != finishedColor && ElementListDisplay[right_index].BackColor != unusedColor)
                    ElementListDisplay[right_index].BackColor = origColor;
                if (Result.Count > 0)
                    ResultDisplay[ResultDisplay.Count - Result.Count].BackColor = parent.resultColor;
                colorBack = false;
            }

            if (stepBack)
            {
                ElementListDisplay[left_index].Text = "-1";
                stepBack = false;
            }
            //csere esete
            else if (willSwap)
            {
                //szülő legnagyobb gyerekével felülírása
                ElementListDisplay[tournamentSorter.Par].Text = ElementListDisplay[tournamentSorter.Max_ind].Text;
                willSwap = false;   //újra csere nem lesz
                colorBack = true;  //visszaszínezésre (szülõ, right|left)
            }
            else if (newRound)
            {
                // After the sorter reports the end of a round, the step that greys the leaf comes
                // before the step that adds it to the result row.
                ElementListDisplay[eliminated_index].BackColor = finishedColor;//kihagyott gyerek befestése szürkére
                newRound = false;//befestés vége
                resultAdd = true;//eredmény hozzáadása következik
            }
            else if (resultAdd)
            {
                // The value is read from the label text, so that text must still hold the leaf's
                // number at this point.
                Result.Add(Convert.ToInt32(ElementListDisplay[eliminated_index].Text));
                ResultDisplay[ResultDisplay.Count - Result.Count].BackColor = Color.OrangeRed;
                ResultDisplay[ResultDisplay.Count - Result.Count].Text = Result[Result.Count - 1].ToString();
                ElementListDisplay[eliminated_index].Text = "-1";
                resultAdd = false;
                colorBack = true;//visszaszínezésre (szülõ, right|left)
            }
            //add a következõs lépést: mikor végzett a szülő legnagyobb gyerekével felülírásával
            else if (!ordered)
                tournamentSorter.NextStep();
            else MessageBox.Show("Az adatsor rendezett!");
        }

        void NextStep_button_Click(object sender, EventArgs e)
        {
            // The first press of a run switches to step mode and locks the input controls. Later
            // presses only take one step.
            if (!ordered)
            {
                if (!UserControlStop_button.Visible)    //Újraindítás visszafesésnél
                {
                    // Only one stop button is shown at a time: the one for the mode that started
                    // the run.
                    if (!TimerControlStop_button.Visible)
                        UserControlStop_button.Visible = true;
                    NextStep_button.Text = "Következő lépés";
                    UserInput_button.Enabled =
                        RandomInput_button.Enabled = growInput_button.Enabled = degradeInput_button.Enabled = false;
                    inputSize.Enabled = false;
                }
            }
            NextStep();    //elsõ esemény
        }

        void UserControlStop_button_Click(object sender, EventArgs e)
        {
            stop();
        }

        void timedStart_button_Click(object sender, EventArgs e)
        {
            if (timedStart_button.Text == "Indítás")
            {
                NextStep_button.Enabled = false;
                NextStep_button.Text = "Következő lépés";
                // Timed play locks the same inputs as manual play. The manual button stays
                // disabled until a pause.
                UserInput_button.Enabled = RandomInput_button.Enabled = growInput_button.Enabled = degradeInput_button.Enabled = false;
                inputSize.Enabled = false;
                timedStart_button.Text = "Szünet";
                if (!UserControlStop_button.Visible)
                    TimerControlStop_button.Visible = true;
                // The interval is set again here because the trackbar handler only runs when the
                // value changes.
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

        void timer_Tick(object sender, EventArgs e)
        {
            if (!ordered)
                NextStep();
            else
            {
                timer.Stop();
                // Once the sorter reports completion, display states can still be pending. Each
                // call moves forward one state, so three calls show the last grey, result and
                // colour-reset steps.
                NextStep(); NextStep(); NextStep();
            }
        }

        void TimerControlStop_button_Click(object sender, EventArgs e)
        {
            stop();
        }

        void stop()
        {
            //elsőszó: stop elérése a holt ponthoz
            //másikszó: eltűnjenek a stopok és visszaacsuk az állapotot
            TimerControlStop_button.Visible = UserControlStop_button.Visible = false;
            timer.Stop();
            Restart();
            RandomInput_button.Enabled =
                growInput_button.Enabled = degradeInput_button.Enabled = inputSize.Enabled = timerValue.Enabled = timedStart_button.Enabled = NextStep_button.Enabled = UserInput_button.Enabled = true;
            NextStep_button.Text = timedStart_button.Text = "Indítás";
        }

        /// <summary>
        /// A sender a TournamentSorter példány és az EventArgs (-ból) származtatott típusú, ezért azzal visszaadott értéket kell meghatározni
        /// </summary>
        /// <param name="sender">Esemény küldõje</param>
        /// <param name="e">Esemény</param>
        void tournamentSorter_NumbersSwapped(object sender, SwapNumbersEventArgs e)
        {
            // Only the pair being compared is highlighted. Greyed-out and unused labels keep their
            // colour.
            if (ElementListDisplay[e.Left_index].BackColor != finishedColor && ElementListDisplay[e.Left_index].BackColor != unusedColor)
                ElementListDisplay[e.Left_index].BackColor = parent.selectedColor1;
            if (e.Right_index < ElementList.Count && ElementListDisplay[e.Right_index].BackColor != finishedColor && ElementListDisplay[e.Right_index].BackColor != unusedColor)
                ElementListDisplay[e.Right_index].BackColor = parent.selectedColor1;
            if (ElementListDisplay[tournamentSorter.Par].BackColor != unusedColor)
                ElementListDisplay[tournamentSorter.Par].BackColor = parent.selectedColor2;
            //jelezzük, hogy NextStep() metódus másik ága lesz meghívva a következõ lépésre
            willSwap = true; left_index = e.Left_index; right_index = e.Right_index;//left HÁTRAFELÉ index, right ELÖRE
        }

        void tournamentSorter_RoundEnded(object sender, RoundEndEventArgs e)
        {
            ElementListDisplay[left_index].BackColor = origColor;
            // e.Index is the leaf slot that ends the round. It is remembered so the next two steps
            // can grey it and move its value to the result row.
            ElementListDisplay[e.Index].BackColor = Color.MediumSlateBlue;
            eliminated_index = e.Index;
            newRound = true;//új kör
        }

        void tournamentSorter_IndexChanged(object sender, IndexChangeEventArgs e)
        {
            // The previously marked label goes back to normal before the new index is highlighted.
            // stepBack makes the next step write "-1" into it.
            ElementListDisplay[left_index].BackColor = origColor;
            if (ElementListDisplay[e.Left_index].BackColor != finishedColor && ElementListDisplay[e.Left_index].BackColor != unusedColor)
                ElementListDisplay[e.Left_index].BackColor = Color.MediumSlateBlue;
            left_index = e.Left_index;
            stepBack = true;//lépés vissza
        }

        void tournamentSorter_Completed(object sender, CompleteEventArgs e)
        {
            // After this, NextStep no longer calls the sorter and only shows the states still
            // pending.
            ordered = true;
        }

        //The FormClosed event occurs after the form is closed -> tehát akkor hívódik meg ez is, amikor már bezártuk ( kezdõbe jelezzük, hogy megint demonstrálhat: parent. .. =false)
        void Verseny_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This tells the main window that the demo window is closed, after the constructor set
            // the flag to true.
            parent.Demonstrating = false;
        }
        //The FormClosing event occurs when the form is closing -> tehát akkor hívódik meg ez is, amikor már éppen bezardanánk, de még nem-t (itt megadjuk, hogy zárjon-e be, vagy se)
        void Verseny_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is paused while the question is open, so no steps run in the background.
            // If the answer is No, it goes back to its earlier state.
            bool activeTimer = timer.Enabled; timer.Stop();
            DialogResult d_r = MessageBox.Show("Biztosan be akarja zárni a bemutató ablakot?", "Bezárás", MessageBoxButtons.YesNo);
            if (d_r == DialogResult.No)
            {
                timer.Enabled = activeTimer; e.Cancel = true;
            }
            else e.Cancel = false;
        }
    }
}
