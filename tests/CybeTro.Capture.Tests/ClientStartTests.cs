/*
 * Checks client startup against the portal session: the login state and settings left by the
 * shared session, authentication outcomes, the connectivity check, filtering of downloaded
 * definitions and command-line parsing. Workers do not throw their failures to the caller; they
 * keep them in WorkerException, which each test reads after the run.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;
using System.Windows.Forms;
using CybeTro.Capture.Core.Async;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Data;
using CybeTro.Capture.Workers;
using Xunit;

namespace CybeTro.Capture.Tests
{
    /// <summary>
    /// Tests in the Client collection run one at a time, because they share the logged-in session.
    /// </summary>
    [Collection("Client")]
    public class ClientStartTests
    {
        [Fact]
        public void UserLogsInRegistersTheStationAndStoresTheDefinitions()
        {
            MainForm form = ClientSession.Form;
            // An empty message label means the login finished without showing an error.
            Assert.Equal("", ClientSession.Control<Label>(form, "messageLabel").Text);
            Assert.Equal(ClientSession.User, form.LoggedUser);

            // A positive id shows that the station was registered.
            Assert.True(Settings.Instance.Station.Id > 0);
            Assert.Equal("SP01", Settings.Instance.Station.LocationCode);
            Assert.Equal("Main", Instances.InstancesLoad.InstanceSelected.InstanceName);
            // The instance and settings files are read as text, which checks what was written to
            // disk and not only the objects in memory.
            Assert.Contains("<InstanceName>Main</InstanceName>", File.ReadAllText(Path.Combine(Instances.ApplicationPath, "Instances.xml")));
            Assert.Contains("<ClientAddress>" + ClientSession.Address, File.ReadAllText(Path.Combine(Instances.ApplicationPath, "Main_Settings.xml")));
            Assert.Equal("http://localhost/Main/WS/RMFileUploadWS.asmx", Settings.Instance.ClientUploadAddress);
            Assert.True(Settings.Instance.Rules.AllowReportButton);

            // The definitions are stored in the profile and read back from it.
            UserProfile stored = UserProfile.Load(ClientSession.User);
            // Loaded from disk instead of taken from the form, so this checks what was stored; the
            // class order is part of what is asserted.
            Assert.Equal(new[] { "CONTRATO", "CADASTRO" }, stored.Definitions.Classes.Select(c => c.Code));
            EOClass contrato = stored.Definitions.Classes[0];
            Assert.Equal(EODeviceSupportedSourceTypes.FeederDuplex, contrato.DocumentSource);
            Assert.Equal(EOIndexMode.Money, contrato.Indexes.Single(i => i.Code == "VALOR").Mode);
            // The mode is a flag combination: the type-code index is also marked Ignore.
            Assert.Equal(EOIndexMode.TypeCode | EOIndexMode.Ignore, contrato.Indexes.Single(i => i.Code == "TIPODOC").Mode);
            Assert.Equal(2, stored.Definitions.LinkedListBoxes.Count);
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            var worker = new UserAuthenticationWorker(new WorkerSecureInputParams(ClientSession.Address, ClientSession.User, ClientSession.Secure("wrong")));
            // AsyncManager is given no callbacks; the assertions that follow assume the work has
            // finished when StartWorker(true) returns.
            new AsyncManager<string, UserAuthenticationWorkerResult>("test", worker, null, null).StartWorker(true);
            Assert.IsType<UserAuthenticationWorkerException>(worker.WorkerException);
            Assert.Equal("Invalid password.", worker.WorkerException.Message);
        }

        [Fact]
        public void AnOlderPortalIsAskedWithoutTheVersion()
        {
            // A login against an older portal address must still succeed and return its location.
            var worker = new UserAuthenticationWorker(new WorkerSecureInputParams("http://localhost/Antigo/WS/RMWSCapture.asmx", "bruno", ClientSession.Secure("bruno-2024")));
            var progress = new System.Collections.Generic.List<string>();
            // Progress messages are collected; this login is expected to report two.
            worker.Progress += progress.Add;
            worker.StartWorkerSynchronous();
            Assert.Null(worker.WorkerException);
            Assert.Equal("Rio de Janeiro - Porto", worker.Result.LocationName);
            Assert.Equal(2, progress.Count);
        }

        [Fact]
        public void AnUnreachablePortalFailsTheConnectivityTest()
        {
            // The address is expected to be unreachable, so the failure is kept in WorkerException
            // rather than thrown.
            var worker = new ConnectivityWorker(new WorkerInputParams("http://localhost:9/Main/WS/RMWSCapture.asmx"));
            worker.StartWorkerSynchronous();
            Assert.IsType<ConnectivityWorkerException>(worker.WorkerException);
        }

        [Fact]
        public void DownloadDropsWhatDoesNotBelongToCapture()
        {
            // The download writes into the temp folder; the result holds the definitions after the
            // dropped entries are filtered out.
            var worker = new DefinitionDownloadWorker(new DefinitionDownloadWorkerInputParams(ClientSession.Address, "bruno", ClientSession.Secure("bruno-2024"), Path.GetTempPath()));
            worker.StartWorkerSynchronous();
            Assert.Null(worker.WorkerException);
            Definition definition = worker.Result.Definitions;
            // Class 30 is not for capture: it and its combination are dropped.
            Assert.DoesNotContain(definition.Classes, c => c.Id == 30);
            Assert.DoesNotContain(definition.SourceClassType, s => s.ClassId == 30);
            // The portal lists a required entry for list box 9, which does not exist.
            Assert.Equal(new[] { 1, 2 }, definition.ListBoxes.Select(l => l.Id));
            Assert.Equal(2, definition.ListBoxes[0].ItemsRequired[0].Order);
        }

        [Fact]
        public void CommandLineGivesFlagsAndThePostedCapture()
        {
            string json = "{\"Capture\":{\"Source\":{\"Code\":\"AG01\"},\"Class\":{\"Code\":\"CADASTRO\"},\"Indexes\":[{\"Code\":\"NOME\",\"Value\":\"Maria\"}]},\"Result\":{\"Type\":\"Url\",\"Command\":\"http://localhost/ok\",\"WindowState\":\"Hidden\"}}";
            // The JSON is encoded as UTF-8, then Base64, then URL-encoded so that characters such
            // as + / = survive as a query value.
            string link = "cybetro://capture/post/?r=" + HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)));
            var commands = new CommandLineHandler(new[] { "-log:Trace", "-bs:Upload,Statistics", "-push", link });

            Assert.Equal(LogSeverity.Trace, commands.Options.LogSeverity);
            // The comma list after -bs becomes a combination of BackgroundServices flags.
            Assert.Equal(CommandLineHandler.HandlerOptions.BackgroundServices.Upload | CommandLineHandler.HandlerOptions.BackgroundServices.Statistics, commands.Options.ActiveBackgroundServices);
            Assert.True(commands.Options.UploadPendingBatchesForcefully);
            PostDefinition post = commands.Protocols.Post;
            Assert.Equal("CADASTRO", post.Capture.Class.Code);
            Assert.Equal("Maria", post.Capture.Indexes.Single().Value);
            Assert.Equal(POResult.CommandType.Url, post.Result.Type);
            Assert.Equal(POResult.ResultWindowState.Hidden, post.Result.WindowState);
        }

        [Fact]
        public void ABadPostPayloadIsIgnored()
        {
            // A single raw command-line string with the program name first; the bad payload does
            // not stop the printer link from being read.
            var commands = new CommandLineHandler("CybeTro.Capture.exe cybetro://capture/post/?r=not-base64 cybetro://capture/printer/");
            Assert.Null(commands.Protocols.Post);
            Assert.True(commands.Protocols.Printer);
            // No -log flag is given, so the severity stays at Warning.
            Assert.Equal(LogSeverity.Warning, commands.Options.LogSeverity);
        }
    }
}
