using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// The capture client started as Program.Main starts it, with a user logged in through the main
    /// form against the portal stand-in (stubs/Portal/start.sh). The first use starts from an empty
    /// data folder, so the station is registered anew.
    /// </summary>
    internal static class ClientSession
    {
        public const string Address = "http://localhost/Main/WS/RMWSCapture.asmx";
        public const string User = "ana";
        public const string Password = "ana-2024";

        private static MainForm _form;

        public static MainForm Form
        {
            get
            {
                if (_form == null)
                {
                    if (Directory.Exists(Instances.ApplicationPath))
                        Directory.Delete(Instances.ApplicationPath, true);
                    Program.Start(new CommandLineHandler(new string[0]));
                    _form = new MainForm();
                    _form.Show();
                    Control<ComboBox>(_form, "addressComboBox").Text = Address;
                    Control<TextBox>(_form, "userTextBox").Text = User;
                    Control<TextBox>(_form, "passwordTextBox").Text = Password;
                    _form.Login();
                    WaitFor(() => _form.LoggedUser != null || Control<Label>(_form, "messageLabel").Text.Length > 0);
                }
                return _form;
            }
        }

        public static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Pumps the UI messages until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
