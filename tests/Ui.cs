using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

        /// <summary>
        /// Clicks the button, then lets a pending flashing timer (quick sort) run out.
        /// </summary>
        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
            Application.DoEvents();
            FieldInfo flashing = form.GetType().GetField("flashingTimer", BindingFlags.NonPublic | BindingFlags.Instance);
            while (flashing != null && ((System.Windows.Forms.Timer)flashing.GetValue(form)).Enabled)
            {
                Thread.Sleep(20);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Clicks the step button until the window's ordered state is set; the click after that
        /// would show a message box.
        /// </summary>
        public static void StepUntil(Form form, Func<bool> ordered)
        {
            for (int i = 0; !ordered(); i++)
            {
                Assert.True(i < 5000, "the sort does not end");
                Click(form, "NextStep_button");
            }
        }

        public static void AssertAscending(IEnumerable<Label> labels)
        {
            List<string> texts = labels.Select(l => l.Text).ToList();
            Assert.Equal(texts.OrderBy(t => t.Length).ThenBy(t => t, StringComparer.Ordinal), texts);
        }

        public static T Open<T>(Func<Kezdo, T> create) where T : Form
        {
            // As Application.Run does, so that a worker's completion comes back to this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            T window = create(new Kezdo());
            window.Show();
            return window;
        }
    }
}
