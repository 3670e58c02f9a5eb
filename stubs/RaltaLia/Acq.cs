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
        /// <summary>
        /// Frames kept at most; older ones are dropped when the client falls behind.
        /// </summary>
        private const int QueueLimit = 16;

        private readonly Queue<LVAcqData> queue = new Queue<LVAcqData>();
        private Type dataType;
        private int moduleIndex = -1;
        private int count = 1;
        #endregion

        #region Properties
        /// <summary>
        /// The frame type subscribed to (null before <see cref="InitDataReception"/>).
        /// </summary>
        public Type DataType
        {
            get { return dataType; }
        }

        /// <summary>
        /// The module subscribed to (-1 before <see cref="InitDataReception"/>).
        /// </summary>
        public int ModuleIndex
        {
            get { return moduleIndex; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Subscribes to frames of that type from that module; Receive gives up to count frames.
        /// </summary>
        public void InitDataReception(Type dataType, int moduleIndex, int count)
        {
            lock (queue)
            {
                this.dataType = dataType;
                this.moduleIndex = moduleIndex;
                this.count = Math.Max(1, count);
                queue.Clear();
            }
        }

        /// <summary>
        /// Service side: queues one frame. A frame that is not of the subscribed type is ignored.
        /// </summary>
        public void Post(LVAcqData data)
        {
            if (data == null)
            {
                return;
            }
            lock (queue)
            {
                if (dataType != null && !dataType.IsInstanceOfType(data))
                {
                    return;
                }
                queue.Enqueue(data);
                while (queue.Count > QueueLimit)
                {
                    queue.Dequeue();
                }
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
                DateTime end = DateTime.UtcNow.AddMilliseconds(Math.Max(0, timeoutMs));
                while (queue.Count == 0)
                {
                    int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0)
                    {
                        return null;
                    }
                    Monitor.Wait(queue, left);
                }
                int n = Math.Min(count, queue.Count);
                LVAcqData[] batch = new LVAcqData[n];
                for (int i = 0; i < n; i++)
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
        private readonly object sync = new object();
        private Thread thread;
        private volatile bool stopping;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the client; its thread starts on <see cref="ResumeThread"/>.
        /// </summary>
        public LVAcqClient(InitializeAcq init, UpdateData update)
        {
            if (init == null)
            {
                throw new ArgumentNullException("init");
            }
            if (update == null)
            {
                throw new ArgumentNullException("update");
            }
            this.init = init;
            this.update = update;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts the thread (once).
        /// </summary>
        public void ResumeThread()
        {
            lock (sync)
            {
                if (thread != null || stopping)
                {
                    return;
                }
                thread = new Thread(Run);
                thread.IsBackground = true;
                thread.Name = "LVAcqClient";
                thread.Start();
            }
        }

        /// <summary>
        /// Stops the thread and waits a little for it to end.
        /// </summary>
        public void StopThread()
        {
            Thread t;
            lock (sync)
            {
                stopping = true;
                t = thread;
            }
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join(StopWaitMs);
            }
        }
        #endregion

        #region Private Methods
        private void Run()
        {
            IAcqDataProvider provider = null;
            while (!stopping)
            {
                if (provider == null)
                {
                    try
                    {
                        provider = init();
                    }
                    catch
                    {
                        provider = null;
                    }
                    if (provider == null)
                    {
                        Pause(RetryMs);
                    }
                    continue;
                }

                LVAcqData[] batch;
                try
                {
                    batch = provider.Receive(ReceiveMs);
                }
                catch
                {
                    // The service went away: ask for a provider again.
                    provider = null;
                    Pause(RetryMs);
                    continue;
                }

                if (batch != null && !stopping)
                {
                    try
                    {
                        update(batch);
                    }
                    catch
                    {
                        // A failing consumer does not end the acquisition.
                    }
                }
            }
        }

        private void Pause(int ms)
        {
            for (int waited = 0; waited < ms && !stopping; waited += 50)
            {
                Thread.Sleep(50);
            }
        }
        #endregion
    }

    #endregion
}
