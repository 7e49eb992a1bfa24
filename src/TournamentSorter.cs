using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Rendezesek
{
    /// <summary>
    /// Ez az osztály biztosítja a tornarendezés megjelenítését és alkotják azt a gráfelméleti alapokon működő függvények.
    /// </summary>
    class TournamentSorter : SortDemonstration
    {
        /// <summary>
        /// Leaves hold the input values and inner nodes hold copies of winners, so the value -1 is
        /// reserved to mark removed entries.
        /// </summary>
        List<int> elements; //amit rendezünk
        int lower_index; //levelek alsó indexe
        int current_index; //a jelenlegi index amit fel/ki/visszalépdelek a fán
        int current_margin; //ez fog felezgetődni és a current_index-et hozzácsapva a left_indexhez a jelenlegi számot adja meg
        int current_left_index; //a fa levelei közt mindig az adott gyökérhez tartozó levelek legbaloldalsója
        int max_ind; //lépés közben összehasonlításból kapjuk ezt
        int par; //lépés közben szülőelemnek az indexe
        bool makeTree; //fa felépítésének elindítása
        /// <summary>
        /// Ez azt jelzi, hogy a fa felépítése megtörtént, és a gyökértől visszafelé lépkedünk
        /// </summary>
        bool stepBack; 

        /// <summary>
        /// A két szám cseréje esetén fut.
        /// </summary>
        public event SwapNumbers NumbersSwapped;
        /// <summary>
        /// Egy forduló vége esetén fut
        /// </summary>
        public event RoundEnd RoundEnded;
        /// <summary>
        /// Akkor fut, amikor teljes egészében kész a rendezés.
        /// </summary>
        public event Complete Completed;
        /// <summary>
        /// Indexek változásakor következik be
        /// </summary>
        public event IndexChange IndexChanged;

        /// <summary>
        /// A készítő azt rendezi, amit paraméterként kap.
        /// </summary>
        public TournamentSorter(List<int> Elements)
        {
            elements = Elements;
            SetNumbers();
            makeTree = true;
            stepBack = false;
        }
        #region Properties
        /// <summary>
        /// A lépés közbeni összehasonlítás nagyobbik elemének indexe.
        /// </summary>
        public int Max_ind { get { return max_ind; } }
        /// <summary>
        /// A jelenlegi szülőnek az indexe
        /// </summary>
        public int Par { get { return par; } }
        #endregion
        /// <summary>
        /// Megkeresi a szükséges beállításokat, hogy képesék legyünk működésre bírni.
        /// </summary>
        private void SetNumbers()
        {
            // Worked example for 5 elements: i runs 0, 1, 3, 7 and e runs 1, 2, 4, 8, so the loop
            // stops at i = 7 and e = 8.
            int i = 0; //elemszám (gyökérszáma)
            int e = 1; //jelen levelek száma, mindig 2 hatványa
            while (e < elements.Count) //olyan nagynak kell lennie amiben majd elférnek azt elemek
            {
                i += e; //hozzáadjuk az aktuális gyökér számot a jelölöthöz
                e *= 2; //a gyökérelemszámot, papírról levehetően, emiatt kell duplázni
            }
            // For that example lower_index = 7 - 4 = 3. With e = 1, Math.Round(0.5) rounds to even
            // and gives 0.
            lower_index = i - Convert.ToInt32(Math.Round(Convert.ToDouble(e) / 2));
            current_index = lower_index;
            // The margin is the width of the current level's window, starting at half the final e.
            current_margin = e / 2;
            current_left_index = lower_index;
        }
        /// <summary>
        /// Megtalálja az adott indexhez tartozó szülőelem indexét.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Szülő elem indexe</returns>
        private int ParentIndexSearch(int index) //index: szám indexe
        {
            // Uses 0-based heap numbering. Indices 1 and 2 both give parent 0, and 3 and 4 give 1.
            return (index + 1) / 2 - 1;
        }
        /// <summary>
        /// Megkeresi a gyermek elemet.
        /// </summary>
        /// <param name="index">Szám indexe</param>
        /// <returns>Első gyermek indexe</returns>
        private int ChildIndexSearch(int index) //szám indexe
        {
            // Left child is 2 * index + 1 and the right child is the next index, so index 1 has
            // children 3 and 4.
            return ((index + 1) * 2) - 1;
        }
        /// <summary>
        /// Visszaadja, hogy van-e az adott indexhez tartozó elemnek gyermeke vagy sem.
        /// </summary>
        /// <param name="index">Szám indexe</param>
        /// <returns>Gyermekkel rendelkezik-e vagy sem</returns>
        private bool HasChild(int index)
        {
            // Only the left child is tested, so a node whose right child lies past the end still
            // counts as having children.
            return ChildIndexSearch(index) < elements.Count;
        }
        /// <summary>
        /// A két szám közül a kisebbet adja vissza.
        /// </summary>
        /// <returns>Kisebbik szám</returns>
        private int Min(int num1, int num2)
        {
            if (num1 > num2) return num2;
            return num1;
        }
        /// <summary>
        /// El van-e végezve a rendezés vagy sem. -1 a jelölőértéke a már kivett elemeknek.
        /// </summary>
        /// <returns>El van-e végezve vagy sem.</returns>
        private bool IsFinished()
        {
            bool finished = true; //végeztünk-e
            int n = lower_index; //a levelek legalsó indexe
            // Only leaves are checked. An input value of -1 would already count as removed.
            while (n < elements.Count && finished) //el kell végezni a maradék elemeket is.
            {
                finished = elements[n] == -1; //ha nem egyenlő -1 az elem, akkor még nem végeztünk
                n++; //a következő elemre ugrunk
            }
            return finished;
        }
        /// <summary>
        /// Elvégzi a jelen fázist az algoritmusokban.
        /// </summary>
        public override void NextStep() //ez lesz az a függvény amivel elvégezzük a keresést.
        {
            if (stepBack) //elértük a gyökeret, innen pedig csak visszafelé lépkedünk
            {
                int compared = elements[current_index];
                if (HasChild(current_index))
                {
                    int next;
                    // On equal children the left one is followed. The values are compared, not
                    // their positions, so equal values may lead down a different path than the one
                    // they came up.
                    if (elements[ChildIndexSearch(current_index)] == elements[current_index]) next = ChildIndexSearch(current_index);
                    else next = ChildIndexSearch(current_index) + 1;
                    OnIndexChanged(new IndexChangeEventArgs(current_index, next));
                    // The winner is cleared on the whole path from the root down, and the leaf is
                    // cleared in the else branch.
                    elements[current_index] = -1;
                    current_index = next;
                }
                else //amikor nincsen gyermek, elvileg ilyenkor szabadíthatjuk fel az új elemet
                {
                    elements[current_index] = -1;
                    stepBack = false;
                    current_left_index = lower_index;
                    // Resetting the window lets the next round rebuild from the leaves.
                    current_margin = lower_index + 1;
                    OnRoundEnded(new RoundEndEventArgs(current_index));
                    if (IsFinished()) OnCompleted(new CompleteEventArgs(0)); //lásd IsFinished()
                }
            }
            else //fel/ki/vissza a fán
            {
                int other_num; //a jelen éppen vizsgált szám párjának eltolása
                // Children of a node sit at an odd index and the following even one, so an even
                // index pairs with the index before it and an odd one with the index after.
                if (current_index % 2 == 0) other_num = -1; //bináris fa jellege adott páros vagy nem számokhoz
                else other_num = 1;
                // A partner beyond the list or outside the current level window is ignored, and
                // the node then wins alone.
                if (current_index + other_num < Min(elements.Count, current_left_index + current_margin)) //a pár még a vizsgált tartományon belül van-e
                {
                    // On a tie the current index wins.
                    if (elements[current_index] < elements[current_index + other_num]) max_ind = current_index + other_num;
                    else max_ind = current_index; //a nagyobbik elem pedig a szülőt fogja helyettesíteni
                }
                else max_ind = current_index;
                par = ParentIndexSearch(max_ind); //a nagyobbik elemnek a szülőjének az indexét ebben tároljuk el
                elements[par] = elements[max_ind]; //allítjuk be magunk a szülőt
                // The second index can lie outside the list when the partner was ignored.
                OnNumbersSwapped(new SwapNumbersEventArgs(current_index, current_index + other_num)); //ha páros a pár a páratlan + 1, ha páratlan akkor a pár - 1
                if (makeTree) //fa felépítésének ideje
                {
                    // Moves to the next pair in the same level window.
                    if (current_index + 2 < Min(elements.Count, current_left_index + current_margin))
                        current_index += 2; //mindig 2 lépésköz van a páratlan és páros elemek között, ezért 2-vel kell lépdelni
                    else if (current_left_index - current_margin / 2 > 0) //mindig felezgetjük a szintek számát, itt erre kell egy feltétel
                    {
                        current_margin /= 2; //ezt felezgetjük mindig
                        current_left_index -= current_margin; //ennek köszönhetően mindig visszatudunk menni ahhoz az indexhez aminek el kell fogadnia az elemeket
                        current_index = current_left_index; //beállítjuk a jelen indexet (kezdő index)
                    }
                    else //ha beléptünk ide akkor nullához értünk
                    {
                        makeTree = false;
                        stepBack = true;
                        current_index = 0;
                    }
                }
                else //tisztára visszafelé
                {
                    // After a round the replay climbs only the one removed path, shrinking the
                    // window each level.
                    current_margin /= 2; //felezgetjük a margin-t mindig
                    current_left_index -= current_margin;
                    current_index = par; //az indexet viszont beállítjuk visszafelé a szülőre
                    // Reaching the root starts the next descent, which removes the next maximum.
                    if (current_index == 0) stepBack = true; //előfordulhat hogy nullába visz a szülőtói visszalépés
                }
            }
        }
        #region Disgusting Events
        /// <summary>
        /// These raise the events directly without a null check, so every event needs a subscriber
        /// before NextStep is called, or a NullReferenceException follows.
        /// </summary>
        protected virtual void OnNumbersSwapped(SwapNumbersEventArgs e)
        {
            NumbersSwapped(this, e);
        }
        protected virtual void OnRoundEnded(RoundEndEventArgs e)
        {
            RoundEnded(this, e);
        }
        protected virtual void OnCompleted(CompleteEventArgs e)
        {
            Completed(this, e);
        }
        protected virtual void OnIndexChanged(IndexChangeEventArgs e)
        {
            IndexChanged(this, e);
        }
        #endregion
    }
}
