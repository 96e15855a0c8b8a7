using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives the programs' forms: private members through reflection, the message loop, and the
    /// dialogs and message boxes they open (a message box left open would stop the test).
    /// </summary>
    static class FormDriver
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        public static void Mouse(object form, string handler, int x, int y)
        {
            Call(form, handler, null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>Pumps the message loop until the condition holds; false past the time.</summary>
        public static bool PumpUntil(Func<bool> condition, int nTimeOutMS = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(nTimeOutMS);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs the action; each message box it opens is answered, and each other dialog is handed to
        /// onDialog, which closes it. Returns the texts of the message boxes.
        /// </summary>
        public static List<string> WithDialogs(Action action, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> before = new HashSet<Form>();
            foreach (Form f in Application.OpenForms)
                before.Add(f);
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                List<Form> open = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    if (!before.Contains(f) && f.Visible)
                        open.Add(f);
                foreach (Form f in open)
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    if (text != null)
                    {
                        texts.Add((string)text.GetValue(f));
                        f.DialogResult = answer;
                    }
                    else if (onDialog != null)
                    {
                        onDialog(f);
                    }
                    else
                    {
                        f.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }
    }
}
