using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// The tests of the "Client" collection share the logged-in session, which starts before any of them.
    /// </summary>
    [Xunit.CollectionDefinition("Client")]
    public class ClientCollection : Xunit.ICollectionFixture<ClientCollection.Fixture>
    {
        public class Fixture
        {
            public Fixture()
            {
                ClientSession.Form.ToString();
            }
        }
    }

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

        private static string ProfilesRoot
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Northwind Labs", "CybeTro Capture"); }
        }

        /// <summary>
        /// The portal stand-in's folder of merged batch files.
        /// </summary>
        public static string PortalFilesFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ClientSession).Assembly.Location), "..", "..", "..", "..", "..", "stubs", "Portal", "run", "files"); }
        }

        public static System.Security.SecureString Secure(string text)
        {
            var secure = new System.Security.SecureString();
            foreach (char c in text) secure.AppendChar(c);
            return secure;
        }

        public static MainForm Form
        {
            get
            {
                if (_form == null)
                {
                    foreach (string folder in new[] { Instances.ApplicationPath, ProfilesRoot })
                        if (Directory.Exists(folder))
                            Directory.Delete(folder, true);
                    // The tests run the background services themselves.
                    Program.Start(new CommandLineHandler(new[] { "-bs:None" }));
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

        /// <summary>
        /// Empties the index values that earlier captures left on the user's classes.
        /// </summary>
        public static void ClearIndexValues()
        {
            foreach (var documentClass in UserProfiles.Instance.ActiveProfile.Definitions.Classes)
                foreach (var index in documentClass.Indexes)
                    index.Value = string.Empty;
        }

        /// <summary>
        /// Runs the uploader until the condition holds, then stops it and waits for its end, so that no
        /// two uploaders ever move the same packages.
        /// </summary>
        public static void RunUploader(CybeTro.Capture.Workers.BatchUploadManagerInputParams input, Func<bool> until)
        {
            var manager = new CybeTro.Capture.Core.Async.AsyncManager<string, bool>("upload", new CybeTro.Capture.Workers.BatchUploadManagerWorker(input), System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.CurrentUICulture);
            bool done = false;
            manager.WorkerDone += delegate { done = true; };
            manager.StartWorker(false);
            try
            {
                WaitFor(until, 30);
            }
            finally
            {
                manager.StopWorker();
                WaitFor(() => done, 30);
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
