/*
 * Runs code that shows message boxes on its own STA thread and clicks their buttons from a 50 ms
 * WinForms timer on that same thread. The timer ticks only while that thread pumps messages, as
 * Application.Run or a modal box does, so answers are given from inside those loops. Answers are
 * used in queue order, and Run rethrows any failure on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs a piece of WinForms code on its own UI thread and answers the message boxes it shows,
    /// in order, by clicking the named button as a user would.
    /// </summary>
    public class Ui
    {
        readonly Queue<string> answers;
        public readonly List<string> Shown = new List<string>();

        public Ui(params string[] answers)
        {
            this.answers = new Queue<string>(answers);
        }

        public void Run(Action action, int seconds = 60)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                // The timer is created on the new thread so its ticks run there, on the thread
                // that owns the boxes.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerOpenBoxes();
                timer.Start();
                try { action(); }
                catch (Exception ex) { error = ex; }
                timer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Waits at most seconds × 1000 ms, 60 s by default. The timeout message lists the
            // boxes answered so far.
            if (!thread.Join(seconds * 1000))
                throw new TimeoutException("UI did not finish; boxes shown: " + string.Join(" | ", Shown));
            if (error != null)
                throw new Exception("UI code failed", error);
        }

        /// <summary>Acts once on the next visible form of type T (that is which) as soon as it shows.</summary>
        public static void WhenShown<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            // The timer ticks on the thread that calls this, so it has to be called on the UI
            // thread that will show the form.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        void AnswerOpenBoxes()
        {
            // The list is copied because clicking a button closes its form, which changes
            // OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Tag marks a box already clicked, so a box still open on the next tick is not
                // answered twice and uses no second answer.
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible || form.Tag != null)
                    continue;
                // Once the queue is empty every box gets OK. A box without the expected button is
                // skipped until a later tick, and its answer stays queued.
                string answer = answers.Count > 0 ? answers.Peek() : "OK";
                // The & of a mnemonic is dropped, so a button labelled &Yes matches Yes.
                Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                if (button == null)
                    continue;
                form.Tag = "answered";
                if (answers.Count > 0)
                    answers.Dequeue();
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Shown.Add((string)text.GetValue(form));
                button.PerformClick();
            }
        }
    }
}
