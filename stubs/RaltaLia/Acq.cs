// Stand-in for the vendor framework's acquisition client side (namespace RaltaLia.Acq): the data
// frames a module sends, the remote data provider the acquisition service fills, and the client
// thread that hands the frames to the instrument. Written from its callers in src/; not the
// vendor's code.

using System;
using System.Collections.Generic;
using System.Threading;

namespace RaltaLia.Acq
{
    #region Data

    /// <summary>
    /// One acquisition frame, as a module sends it. Derived types read their values from it.
    /// </summary>
    [Serializable]
    public abstract class LVAcqData
    {
        /// <summary>
        /// One frame's raw values as the module sends them.
        /// </summary>
        public float[] Values;

        /// <summary>
        /// Sampled frames: one array per metering channel (0, 1, 2), empty where the channel has
        /// no input.
        /// </summary>
        public float[][] Samples;
    }

    #endregion

    #region Provider

    /// <summary>
    /// Gives the frames received for a client.
    /// </summary>
    public interface IAcqDataProvider
    {
        /// <summary>
        /// Waits up to timeoutMs for frames; null when nothing arrived in time.
        /// </summary>
        LVAcqData[] Receive(int timeoutMs);
    }

    /// <summary>
    /// A data provider made in the acquisition service and used by the client over remoting: the
    /// service posts the frames of the subscribed type and module, the client receives them.
    /// </summary>
    public class LVBasicAcqDataProvider : MarshalByRefObject, IAcqDataProvider
    {
        #region Attributes
        private readonly Queue<LVAcqData> queue = new Queue<LVAcqData>();
        private int count;
        #endregion

        #region Properties
        /// <summary>
        /// The frame type subscribed to (null before <see cref="InitDataReception"/>).
        /// </summary>
        public Type DataType { get; private set; }

        /// <summary>
        /// The module subscribed to.
        /// </summary>
        public int ModuleIndex { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Subscribes to frames of that type from that module; Receive gives up to count frames.
        /// </summary>
        public void InitDataReception(Type dataType, int moduleIndex, int count)
        {
            DataType = dataType;
            ModuleIndex = moduleIndex;
            this.count = count;
        }

        /// <summary>
        /// Service side: queues one frame; past 16 waiting frames (a client that has gone) the
        /// oldest is dropped.
        /// </summary>
        public void Post(LVAcqData data)
        {
            lock (queue)
            {
                if (queue.Count == 16)
                {
                    queue.Dequeue();
                }
                queue.Enqueue(data);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// Client side: waits up to timeoutMs for frames and returns up to count of them, oldest
        /// first; null when nothing arrived in time.
        /// </summary>
        public LVAcqData[] Receive(int timeoutMs)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                {
                    Monitor.Wait(queue, timeoutMs);
                }
                if (queue.Count == 0)
                {
                    return null;
                }
                LVAcqData[] batch = new LVAcqData[Math.Min(count, queue.Count)];
                for (int i = 0; i < batch.Length; i++)
                {
                    batch[i] = queue.Dequeue();
                }
                return batch;
            }
        }

        /// <summary>
        /// Served objects live as long as the process.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }

    #endregion

    #region Client

    /// <summary>
    /// An acquisition client handle.
    /// </summary>
    public interface IAcqClient
    {
    }

    /// <summary>
    /// Gives the data provider a client reads from.
    /// </summary>
    public delegate IAcqDataProvider InitializeAcq();

    /// <summary>
    /// Takes one batch of frames.
    /// </summary>
    public delegate void UpdateData(LVAcqData[] aData);

    /// <summary>
    /// An acquisition thread: once resumed it gets its provider from its initializer (retrying
    /// while the service is not up), then hands every batch received to its update delegate until
    /// it is stopped.
    /// </summary>
    public class LVAcqClient : IAcqClient
    {
        #region Attributes
        private const int RetryMs = 500;
        private const int ReceiveMs = 200;
        private const int StopWaitMs = 1000;

        private readonly InitializeAcq init;
        private readonly UpdateData update;
        private Thread thread;
        private volatile bool stopping;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the client; its thread starts on <see cref="ResumeThread"/>.
        /// </summary>
        public LVAcqClient(InitializeAcq init, UpdateData update)
        {
            this.init = init;
            this.update = update;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts the thread.
        /// </summary>
        public void ResumeThread()
        {
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Stops the thread and waits a little for it to end.
        /// </summary>
        public void StopThread()
        {
            stopping = true;
            thread?.Join(StopWaitMs);
        }
        #endregion

        #region Private Methods
        private void Run()
        {
            IAcqDataProvider provider = null;
            while (!stopping)
            {
                try
                {
                    if (provider == null)
                    {
                        provider = init();
                    }
                    LVAcqData[] batch = provider.Receive(ReceiveMs);
                    if (batch != null && !stopping)
                    {
                        update(batch);
                    }
                }
                catch
                {
                    // The service is not up (yet, or any more): ask for a provider again.
                    provider = null;
                    Thread.Sleep(RetryMs);
                }
            }
        }
        #endregion
    }

    #endregion
}
