using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PTtestDemo;
using Xunit;

// The form's timers and dialogs, and the one printer port, don't take tests side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PTtestDemo.Tests
{
    /// <summary>
    /// Opens Form1 as the program does and reaches its private controls and members by name.
    /// </summary>
    internal static class Harness
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static Form1 Open(string culture = "en-US")
        {
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                Form1 form = new Form1();
                form.Show();
                form.Get<TextBox>("ipAddressControl1").Text = "127.0.0.1";
                return form;
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        public static T Get<T>(this Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, Private).GetValue(form);
        }

        public static object Call(this Form1 form, string name, params object[] args)
        {
            try
            {
                return typeof(Form1).GetMethod(name, Private, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Press(this Form1 form, string button)
        {
            form.Get<Button>(button).PerformClick();
        }

        public static void Fill(this Form1 form, string box, string text)
        {
            form.Get<Control>(box).Text = text;
        }

        /// <summary>
        /// Runs act and answers every modal dialog that it opens: answer, if given, fills the
        /// dialog, which then closes with OK. Returns each dialog's message (a message box's
        /// text, else the dialog's caption) in order.
        /// </summary>
        public static List<string> Answering(Action act, Action<Form> answer = null)
        {
            List<string> seen = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", Private);
                    seen.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                    answer?.Invoke(dialog);
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Dispose();
            }
            return seen;
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static byte[] Bytes(params object[] parts)
        {
            return parts.SelectMany(p => p is string s ? Encoding.ASCII.GetBytes(s) : (byte[])p).ToArray();
        }
    }

    /// <summary>
    /// The test's own printer: a listener on 127.0.0.1:9100 that hands back what each
    /// connection made to it so far carried, once the sender has closed it.
    /// </summary>
    internal sealed class Printer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 9100);

        public Printer()
        {
            listener.Start();
        }

        public List<byte[]> Received()
        {
            List<byte[]> connections = new List<byte[]>();
            while (listener.Pending())
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (MemoryStream data = new MemoryStream())
                {
                    // A connection the form leaves open fails the test instead of hanging it.
                    client.ReceiveTimeout = 5000;
                    client.GetStream().CopyTo(data);
                    connections.Add(data.ToArray());
                }
            }
            return connections;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
