using System;
using System.Reflection;
using System.Windows.Forms;

namespace Rendezesek.Tests
{
    /// <summary>
    /// Reaches a window's private controls and state, as a user would see and click them.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
            Application.DoEvents();
        }
    }
}
