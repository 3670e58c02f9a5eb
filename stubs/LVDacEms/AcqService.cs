// Stand-in for the host program and its devices: the suite's acquisition service, which hands out
// the 9063/8960 modules and the data providers the instrument receives frames through.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

using RaltaLia.Acq;
using RaltaLia.AcqInterfaces;

namespace RaltaLia.LVDacEms
{
    /// <summary>
    /// The acquisition service: one factory, served as <see cref="ObjectUri"/> on every port given
    /// to <see cref="Serve"/>. It holds the modules and the providers, and the measurements typed
    /// on the console (the values the devices would measure), which the modules send as frames.
    /// </summary>
    public class AcqService : MarshalByRefObject, IFactory
    {
        #region Fields
        /// <summary>
        /// The name the factory is served under.
        /// </summary>
        public const string ObjectUri = "LVDacEmsAcq.rem";

        /// <summary>
        /// Number of values in a 9063 frame.
        /// </summary>
        public const int FrameLength = 7;

        private readonly object sync = new object();
        private readonly Dictionary<int, Module9063> modules = new Dictionary<int, Module9063>();
        private readonly List<LVBasicAcqDataProvider> providers = new List<LVBasicAcqDataProvider>();
        private readonly List<IChannel> channels = new List<IChannel>();
        private bool rangesLow;
        #endregion

        #region Serving
        /// <summary>
        /// Serves a new service on each port (one TCP channel per port, full type filter) and
        /// returns it. Port 0 takes any free port. GaldaRio's own channel may be registered in the
        /// same process later: the channel names differ. One service at a time per process:
        /// <see cref="Close"/> the previous one first.
        /// </summary>
        public static AcqService Serve(params int[] ports)
        {
            AcqService service = new AcqService();
            foreach (int port in ports)
            {
                service.channels.Add(RegisterChannel("LVDacEmsAcq." + port, port));
            }
            RemotingServices.Marshal(service, ObjectUri);
            return service;
        }

        /// <summary>
        /// Registers a TCP channel that serves on <paramref name="port"/> (0 = any free port) with
        /// a binary formatter that accepts every type, and can call out.
        /// </summary>
        private static TcpChannel RegisterChannel(string name, int port)
        {
            IDictionary props = new Hashtable();
            props["name"] = name;
            props["port"] = port;
            props["rejectRemoteRequests"] = true;

            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            TcpChannel channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, false);
            return channel;
        }

        /// <summary>
        /// Stops serving: disconnects the factory and unregisters the channels <see cref="Serve"/>
        /// registered.
        /// </summary>
        public void Close()
        {
            RemotingServices.Disconnect(this);
            foreach (IChannel channel in channels)
            {
                ((TcpChannel)channel).StopListening(null);
                ChannelServices.UnregisterChannel(channel);
            }
            channels.Clear();
        }
        #endregion

        #region Measurements (typed on the console)
        /// <summary>
        /// Where the modules print the calls they get (Console.Out by default).
        /// </summary>
        public TextWriter Output { get; set; } = Console.Out;

        /// <summary>
        /// The 9063 frame values (7 raw values), null until typed: no GaldaRioData frame is sent
        /// before.
        /// </summary>
        public float[] Frame { get; set; }

        /// <summary>
        /// The 8960 values, null until typed: no GaldaRio8960DataScada frame is sent before.
        /// </summary>
        public float[] Frame8960 { get; set; }

        /// <summary>
        /// RMS of the AC current input (IAC).
        /// </summary>
        public float Iac { get; set; }

        /// <summary>
        /// RMS of the AC voltage input (VAC).
        /// </summary>
        public float Vac { get; set; }

        /// <summary>
        /// The DC current input (IDC).
        /// </summary>
        public float Idc { get; set; }

        /// <summary>
        /// Frequency of the AC inputs.
        /// </summary>
        public float Hz { get; set; }

        /// <summary>
        /// Sets the four SCADA measurements at once.
        /// </summary>
        public void SetScada(float iac, float vac, float idc, float hz)
        {
            Iac = iac;
            Vac = vac;
            Idc = idc;
            Hz = hz;
        }

        /// <summary>
        /// Sets the input ranges of every module, and of those created later: false = E5/HIGH,
        /// true = a lower range.
        /// </summary>
        public bool RangesLow
        {
            get { return rangesLow; }
            set
            {
                lock (sync)
                {
                    rangesLow = value;
                    foreach (Module9063 module in modules.Values)
                    {
                        module.RangesLow = value;
                    }
                }
            }
        }
        #endregion

        #region Modules and providers
        /// <summary>
        /// The 9063 module <paramref name="index"/>, created on first use and kept.
        /// </summary>
        public Module9063 GetModule(int index)
        {
            lock (sync)
            {
                Module9063 module;
                if (!modules.TryGetValue(index, out module))
                {
                    module = new Module9063(this, index);
                    module.RangesLow = rangesLow;
                    modules.Add(index, module);
                }
                return module;
            }
        }

        /// <summary>
        /// The providers created so far, in order.
        /// </summary>
        public IList<LVBasicAcqDataProvider> Providers
        {
            get { lock (sync) { return providers.ToArray(); } }
        }
        #endregion

        #region IFactory
        /// <summary>
        /// A new data provider (<c>typeof(LVBasicAcqDataProvider)</c>); the client then calls
        /// InitDataReception on it to say what it receives.
        /// </summary>
        public object CreateMultiInstance(Type type, int instanceIndex, object[] args)
        {
            LVBasicAcqDataProvider provider = new LVBasicAcqDataProvider();
            lock (sync)
            {
                providers.Add(provider);
            }
            return provider;
        }

        /// <summary>
        /// The 9063 module <paramref name="instanceIndex"/> (<c>typeof(IEmsDaiController)</c>).
        /// </summary>
        public object GetMultiInstanceOf(Type type, int instanceIndex)
        {
            return GetModule(instanceIndex);
        }
        #endregion

        /// <summary>
        /// The service lives as long as its process: no lease.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
