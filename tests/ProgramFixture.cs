using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.LVDacEms;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// Starts the host stand-in's acquisition service and GaldaRio as the host launches it (its
    /// own Main, five arguments, an STA thread), in an AppDomain of their own: there GaldaRio.exe
    /// is the entry assembly, so Images finds the pictures beside it, and the statics (the
    /// application registry, the remoting channel) belong to that one program.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        private readonly AppDomain domain;
        private readonly Runner runner;

        public ProgramFixture()
        {
            string dir = Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location);
            domain = AppDomain.CreateDomain("GaldaRio" + Guid.NewGuid().ToString("N"), null,
                new AppDomainSetup { ApplicationBase = dir });
            runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);

            int acqPort = FreePort();
            int instrumentPort = FreePort();
            runner.Serve(acqPort);

            string[] args = { "tcp://localhost:" + acqPort + "/LVDacEmsAcq.rem", "0", instrumentPort.ToString(), "0", "0" };
            Thread ui = new Thread(() => domain.ExecuteAssembly(Path.Combine(dir, "GaldaRio.exe"), args));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();

            runner.Connect(instrumentPort);
        }

        /// <summary>
        /// Runs a test body in the program's domain; the body must capture nothing.
        /// </summary>
        public void Run(Action body)
        {
            runner.Run(body);
        }

        public virtual void Dispose()
        {
        }

        private static int nextPort = 20000 + System.Diagnostics.Process.GetCurrentProcess().Id % 10000;

        /// <summary>
        /// A free port below the ephemeral range, so that no socket the system numbers itself
        /// (such as the X connection's) takes it before the program binds it.
        /// </summary>
        private static int FreePort()
        {
            while (true)
            {
                int port = nextPort++;
                try
                {
                    TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                    listener.Start();
                    listener.Stop();
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }
    }

    [CollectionDefinition(Name)]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
        public const string Name = "program";
    }

    /// <summary>
    /// Lives in the program's domain: starts the service, connects the host, runs test bodies.
    /// </summary>
    public class Runner : MarshalByRefObject
    {
        public void Serve(int port)
        {
            Live.Service = AcqService.Serve(port);
            Live.Service.Output = TextWriter.Null;
            Live.Host = new Host(Live.Service, TextWriter.Null);
            Live.Host.Events.Loaded += e => Live.Loaded = true;
            Live.Host.Events.RangeUpdateNeeded += (selection, module) => Live.RangeSelections.Add(selection);
            Live.Host.Events.SavingState += e => Live.SavedStates.Add(e.State);
            Live.Host.Events.Closing += e => Live.Closings++;
        }

        /// <summary>
        /// Connects as soon as the program serves its factory, so that the host is subscribed
        /// before the main window loads, then waits for the window's OnLoad to finish.
        /// </summary>
        public void Connect(int port)
        {
            Live.WaitFor(() =>
            {
                try
                {
                    Live.Host.Connect(port);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }, 30000);
            Live.WaitFor(() => GaldaRio.GetApp() != null && Live.Form.SchematicForm != null, 30000);
        }

        public void Run(Action body)
        {
            try
            {
                body();
            }
            catch (Exception e)
            {
                // Assertion exceptions need not cross domains: their text does.
                throw new Exception(e.ToString());
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// What the test bodies reach in the program's domain.
    /// </summary>
    public static class Live
    {
        public static AcqService Service;
        public static Host Host;
        public static bool Loaded;
        public static int Closings;
        public static readonly System.Collections.Generic.List<int> RangeSelections = new System.Collections.Generic.List<int>();
        public static readonly System.Collections.Generic.List<object> SavedStates = new System.Collections.Generic.List<object>();

        public static GaldaRioModuleForm Form
        {
            get { return (GaldaRioModuleForm)GaldaRio.GetApp().MainForm; }
        }

        public static GaldaRioSettings Settings
        {
            get { return Form.SettingsGeneratorCtrl; }
        }

        public static Module9063 Device
        {
            get { return Service.GetModule(0); }
        }

        /// <summary>
        /// Runs an action on the UI thread, as a user's click or edit would.
        /// </summary>
        public static void OnUi(MethodInvoker action)
        {
            Form.Invoke(action);
        }

        public static T OnUi<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        /// <summary>
        /// Polls until the condition holds; fails after the timeout.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(50);
            }
        }
    }
}
