/*
 * Buffers portal state changes and multichannel signal chunks in bounded queues and serves them as
 * JSON over HTTP GET. Producers call UpdatePortalState and AddData, which lock each queue while
 * trimming and enqueueing. HandleGetRequest picks one action by substring of the lowercased URL,
 * drains the matching queue for getstate or getdata, and builds a single JSON object from a
 * dictionary of quoted string values and one of raw JSON fragments. SetParams supplies the
 * sampling rate and channel labels used by getparams/getinfo, while named numbers set through
 * SetGenericValue, or statically through TheServer, are answered by get=.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GardeVex.LanExchange.HttpServer;
using System.IO;

namespace SignalManagement.LAN
{
    public class CyborgHttpServer : HttpServer
    {
        /// <summary>
        /// A state code with its creation time; ToJson writes both as quoted strings, the time as a
        /// Windows file time in 100-nanosecond ticks since 1601 UTC.
        /// </summary>
        public class PortalState
        {
            public int State = 0;
            public DateTime Timestamp = DateTime.Now;

            public string ToJson()
            {
                return "{\"state\":\"" + State + "\", \"t\":\"" + Timestamp.ToFileTimeUtc() + "\"}";
            }
        }

        /// <summary>
        /// One chunk holds one sample array per channel.
        /// </summary>
        public class DataChunk
        {
            public double[][] Data;
            public DateTime Timestamp = DateTime.Now;

            public string ToJson()
            {
                var r = "{\"t\":\"" + Timestamp.ToFileTimeUtc() + "\",";
                var dim = Data.GetLength(0);
                if (Data != null && dim > 0)
                {
                    r += "\"d\":[";
                    for (var i = 0; i < dim; i++)
                    {
                        var ch = Data[i];
                        r += "[";
                        for (var j = 0; j < ch.Length; j++)
                        {
                            // Samples are scaled by 1e8 and truncated toward zero to integers,
                            // e.g. 0.0000123 becomes 1230.
                            var v = (int)(100000000 * ch[j]);
                            r += v;
                            if (j < ch.Length - 1)
                                r += ",";
                        }
                        r+="]";
                        if (i < dim - 1)
                            r += ",";
                    }
                    r += "]";
                }
                r += "}";
                return r;
            }
        }

        /// <summary>
        /// Kept apart from the queue, so getlaststate still answers after getstate has drained all
        /// states.
        /// </summary>
        protected PortalState LastPortalState;
        protected string[] Labels;
        protected double SamplingRate;
        protected double Units;

        /// <summary>
        /// The most recently constructed instance, assigned in the constructor and used by
        /// SetGlobalGenericValue.
        /// </summary>
        public static CyborgHttpServer TheServer;
        /// <summary>
        /// Keys are stored lowercased by SetGenericValue, matching the lowercased get= lookup.
        /// </summary>
        public Dictionary<string, double> GenericValues = new Dictionary<string, double>();

        protected Queue<PortalState> PortalStates = new Queue<PortalState>();
        protected Queue<DataChunk> Data = new Queue<DataChunk>();

        /// <summary>
        /// Trimming runs while Count exceeds QueueSize and happens before each enqueue, so a queue
        /// holds at most QueueSize + 1 items.
        /// </summary>
        public uint QueueSize = 1000;


        public CyborgHttpServer(int port) : base(port)
        {
            ContentType = "text/json; charset=UTF-8";
            TheServer = this;
        }


        public void UpdatePortalState(int state)
        {
            lock (PortalStates)
            {
                while (PortalStates.Count() > QueueSize)
                    PortalStates.Dequeue();
                LastPortalState = new PortalState() { State = state };
                PortalStates.Enqueue(LastPortalState);
            }
        }

        public void AddData(double[][] data)
        {
            // Null or empty data is ignored rather than queued.
            if (data == null || data.Length == 0)
                return;
            lock (Data)
            {
                while (Data.Count() > QueueSize)
                    Data.Dequeue();
                Data.Enqueue(new DataChunk() { Data = data });
            }
        }

        public override void HandleGetRequest(HttpProcessor p)
        {
            // The branch order decides which action wins when a URL contains several keywords;
            // getparams/getinfo is tested first.
            var req = p.http_url.ToLower();
            var resultStandard = new Dictionary<string, string>();
            var resultCustom = new Dictionary<string, string>();

            // Stays "true" unless no branch matches.
            resultStandard["result"] = "true";

            // The success response is started before the action is chosen, so even unmatched
            // requests come back with that status and a body carrying result false.
            p.WriteSuccess();

            var writer = p.outputStream;

            // Without labels this branch is skipped, and a getparams URL falls through to the
            // later tests.
            if ((req.Contains("getparams") || req.Contains("getinfo")) && Labels != null && Labels.Length > 0)
            {
                resultStandard["frequency"] = SamplingRate.ToString("F2");
                resultStandard["channelAmount"] = Labels.Length.ToString();
                var str = "[";
                foreach (var label in Labels)
                {
                    str += "{\"name\":\"" + label + "\"},";
                }
                // Drops the trailing comma; Labels is known to be non-empty here.
                str = str.Substring(0, str.Length - 1) + "]";
                resultCustom["channels"] = str;
            }
            else if (req.Contains("getlaststate"))
            {
                var state = LastPortalState;
                // With no recorded state, the state is "-1" and the timestamp is the current time.
                resultStandard["state"] = state?.State.ToString() ?? "-1";
                resultStandard["timestamp"] = (state?.Timestamp ?? DateTime.Now).ToFileTimeUtc().ToString();
            }
            else if (req.Contains("getstate"))
            {
                var str = "[";
                // Draining means each state is returned to one caller only.
                lock (PortalStates)
                    while (PortalStates.Count() > 0)
                    {
                        var state = PortalStates.Dequeue();
                        str += state.ToJson() + ",";
                    }
                if (str.EndsWith(","))
                    str = str.Substring(0, str.Length - 1);
                str += "]";
                resultCustom["states"] = str;
            }
            else if (req.Contains("getdata"))
            {
                var str = "[ ";
                var chunks = new List<DataChunk>();
                // Chunks are moved out under the lock and serialized after it, so producers wait
                // only for the dequeue.
                lock (Data)
                {
                    while (Data.Count() > 0)
                        chunks.Add(Data.Dequeue());
                }
                var bound = chunks.Count() - 1;
                for (int i = 0; i <= bound; i++)
                {
                    str += chunks[i].ToJson();
                    if (i < bound)
                        str += ",";
                }
                resultCustom["data"] = str + "]";
                resultStandard["samples"] = bound.ToString();
            }
            else if (req.Contains("get="))
            {
                // For "/?get=alpha&x=1" the split gives ["/?get", "alpha", "x", "1"], so kv[1] is
                // the first parameter value.
                var kv = req.Split(new [] {'=','&'}, StringSplitOptions.RemoveEmptyEntries);
                if (kv.Length > 1)
                {
                    var key = kv[1].ToLower();
                    // Formatted with three decimals and any comma swapped for a dot, e.g. 2.5
                    // gives "2.500"; an unknown key gives "0".
                    resultStandard["value"] = GenericValues.ContainsKey(key) ? GenericValues[key].ToString("F3").Replace(",", ".") : "0";
                }
            }
            else
            {
                resultStandard["result"] = "false";
            }

            // Standard values are quoted; custom values are inserted as raw JSON. "result" is
            // always present, so removing the last character always drops a comma.
            var r = "{ ";
            foreach (var key in resultStandard.Keys)
            {
                r += "\"" + key + "\":\"" + resultStandard[key] + "\",";
            }
            foreach (var key in resultCustom.Keys)
            {
                r += "\"" + key + "\":" + resultCustom[key] + ",";
            }
            r = r.Substring(0, r.Length - 1) + "}";
            writer.Write(r);
        }

        public static void SetGlobalGenericValue(string name, double value)
        {
            // Does nothing when no server has been constructed.
            TheServer?.SetGenericValue(name, value);
        }

        public void SetGenericValue(string name, double value)
        {
            // Any exception here, such as from a null name, is swallowed.
            try
            {
                name = name.ToLower();
                if (!GenericValues.ContainsKey(name))
                    GenericValues.Add(name, value);
                else
                    GenericValues[name] = value;
            }
            catch (Exception) { }
        }

        public override void HandlePostRequest(HttpProcessor p, StreamReader inputData)
        {

        }

        public void SetParams(double samplingRate, string[] labels, int units)
        {
            SamplingRate = samplingRate;
            Labels = labels;
        }
    }
}
