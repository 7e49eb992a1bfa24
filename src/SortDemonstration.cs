/*
 * Base for step-by-step sort demonstrations; each subclass advances its sort one visible step per
 * NextStep call.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Rendezesek
{
    internal abstract class SortDemonstration
    {
        #region Constructors
        protected SortDemonstration()
        {

        }
        #endregion

        #region Public methods
        public abstract void NextStep();
        #endregion
    }
}
