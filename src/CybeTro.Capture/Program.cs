using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybeTro.Capture.Core.Log;

namespace CybeTro.Capture
{
    /// <summary>
    /// Início do programa: parâmetros, log, instância (portal) e janela principal.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var commands = new CommandLineHandler(args);

            Log.Severity = commands.Options.LogSeverity;
            Log.Attach(new LogToFile(Path.Combine(Instances.ApplicationPath, "Log", "%SMALLDATE%", "%USERNAME%.log")));

            Start(commands);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Guarda os parâmetros, seleciona a primeira instância gravada, com as suas configurações, e
        /// usa o idioma escolhido nos perfis dela.
        /// </summary>
        internal static void Start(CommandLineHandler commands)
        {
            Instances.InstancesLoad.Commands = commands;
            var instance = Instances.InstancesLoad.InstanceList.FirstOrDefault();
            if (instance != null)
            {
                Instances.InstancesLoad.InstanceSelectByInstanceName(instance.InstanceName);
            }
            Settings.Instance.Commands = commands;
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(UserProfiles.Instance.Locale);
        }
    }
}
