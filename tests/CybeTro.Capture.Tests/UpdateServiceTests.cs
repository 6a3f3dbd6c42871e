/*
 * Drives the update service's check cycle by calling its private step methods through reflection,
 * with each instance's update address saved in turn. A background thread reads the service's
 * length-prefixed messages from its named pipe into a shared queue. Cycle drains that queue before
 * the steps and collects from it after them. Only one service and one pipe client exist for all
 * tests, because the pipe name is fixed. The "Client" collection keeps these tests from running
 * alongside others that change the same settings. A further test checks the network probe against
 * the host of the saved portal URL.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading;
using CybeTro.Capture.Core.Net;
using CybeTro.Capture.Services.AutoUpdate;
using Xunit;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// The update service's check cycle (the steps its worker takes every 30 s) against the portal stand-in's
    /// version files (Main newer than the client, Filial the same, Antigo none), with the settings the client saved,
    /// and a pipe client reading what the service broadcasts. One service for all: its pipe name is fixed.
    /// </summary>
    [Collection("Client")]
    public class UpdateServiceTests
    {
        /// <summary>
        /// The service is created on the first Cycle call and then restarted for each later cycle.
        /// </summary>
        private static UpdateService _service;
        /// <summary>
        /// The reader thread adds to this queue and Cycle takes from it, which is safe across
        /// threads.
        /// </summary>
        private static readonly BlockingCollection<string> Messages = new BlockingCollection<string>();

        [Fact]
        public void UpToDateIsDoneAndChecksAgainOnlyAfterADay()
        {
            // With equal versions, the first check ends with the version message. The second
            // check, made right away, yields only one message.
            Assert.Equal(new[] { "S=1;P=000;", "S=1;P=100;", "S=6;P=100;V=1.0.0.0;", "S=0;P=000;" },
                Cycle("Filial", "CheckForUpdates", "CheckForUpdates"));
            // No notification file is written when the versions match.
            Assert.False(File.Exists(Instances.ApplicationUpdateNotificationFile));
        }

        [Fact]
        public void AnUpdateIsDownloadedAndNoticedToTheClient()
        {
            // A newer version is checked and then pre-installed, and each step reports a start and
            // an end that carry the version.
            Assert.Equal(new[] { "S=1;P=000;", "S=1;P=100;", "S=2;P=000;", "S=2;P=100;V=1.1.0.0;", "S=3;P=000;", "S=3;P=100;V=1.1.0.0;" },
                Cycle("Main", "CheckForUpdates", "PreInstallUpdate"));

            // A new CommandLineHandler reads the notification that the service left for the
            // client.
            var notice = new CommandLineHandler(new string[0]).AutoUpdate;
            Assert.True(notice.IsNewVersionAvailable);
            Assert.Equal("1.1.0.0", notice.Version);
            Assert.Equal("Barcode reading on every page of a batch." + Environment.NewLine + "Faster upload of large batches.", notice.Changes);
        }

        [Fact]
        public void AFailedCheckIsReportedAndRetriedAtOnce()
        {
            var failed = new[] { "S=1;P=000;", "S=5;P=000;EX=Checking for updates failed;" };
            // The second check repeats both messages of the first, so the failure does not delay
            // the next try.
            Assert.Equal(new[] { failed[0], failed[1], failed[0], failed[1] }, Cycle("Antigo", "CheckForUpdates", "CheckForUpdates"));
        }

        [Fact]
        public void TheNetworkProbeAsksTheHostOfTheSavedPortalUrl()
        {
            // The session's login is what saved the settings that are read here.
            Assert.NotNull(ClientSession.Form);
            Settings settings = Settings.Instance;
            string url = settings.ClientURL;
            // The URL names port 80 explicitly and is saved under Main before the probe runs. The
            // finally block restores the previous URL.
            settings.ClientURL = "http://localhost:80/Main/";
            settings.Save("Main");
            try
            {
                using (var network = new NetworkAvailability(null))
                    Assert.True(network.IsAvailable);
            }
            finally
            {
                settings.ClientURL = url;
                settings.Save("Main");
            }
            // Each answer is closed, so the host's two connections are never used up.
            for (int i = 0; i < 3; i++)
                Assert.True(NetworkAvailability.IsAddressAvailable("http://localhost/ncsi.txt"));
        }

        /// <summary>
        /// Starts the service on the instance's update address, takes the worker's steps and returns the messages.
        /// </summary>
        private static string[] Cycle(string instance, params string[] steps)
        {
            // This also requires the client's settings files to exist before they are changed.
            Assert.NotNull(ClientSession.Form); // the client's Instances.xml and Main_Settings.xml
            Settings settings = Settings.Instance;
            string address = settings.ClientUpdateAddress;
            // The old notification file is removed, so the tests see only what this cycle writes.
            File.Delete(Instances.ApplicationUpdateNotificationFile);
            // The update address is built from the instance name, so each instance serves its own
            // version files.
            settings.ClientUpdateAddress = "http://localhost/" + instance + "/updates/capture/";
            settings.Save("Main");
            try
            {
                if (_service == null)
                {
                    _service = new UpdateService();
                    _service.Start();
                    // The pipe connect waits up to 5 s. The reader thread is a background thread,
                    // so it does not keep the test process alive.
                    var pipe = new NamedPipeClientStream(".", "OBROBEX$sdc-updprovider", PipeDirection.InOut);
                    pipe.Connect(5000);
                    new Thread(() => Read(pipe)) { IsBackground = true }.Start();
                }
                else
                {
                    _service.Start();
                }
                string ignored;
                // Whatever is queued at this point is discarded before the steps run.
                while (Messages.TryTake(out ignored)) { }
                foreach (string step in steps)
                    typeof(UpdateService).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_service, null);
                _service.Stop();
            }
            finally
            {
                settings.ClientUpdateAddress = address;
                settings.Save("Main");
            }
            var received = new System.Collections.Generic.List<string>();
            string message;
            // Messages are collected until none has arrived for one second, so delayed broadcasts
            // still count.
            while (Messages.TryTake(out message, 1000))
                received.Add(message);
            return received.ToArray();
        }

        /// <summary>
        /// Each frame is a 4-byte length in machine byte order, followed by that many bytes of
        /// UTF-8 text. The loop ends when a read returns fewer than 4 bytes, for example 0 once the
        /// pipe closes.
        /// </summary>
        private static void Read(Stream pipe)
        {
            var length = new byte[4];
            while (pipe.Read(length, 0, 4) == 4)
            {
                var message = new byte[BitConverter.ToInt32(length, 0)];
                pipe.Read(message, 0, message.Length);
                Messages.Add(Encoding.UTF8.GetString(message));
            }
        }
    }
}
