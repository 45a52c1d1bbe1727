/*
 * Controls a four-output serial switch with three-byte binary messages that start with 255,
 * followed by a one-based channel id and the state. Writes are not acknowledged. ReadResponse is
 * the only method that waits: it polls for an exact number of reply bytes within Timeout().
 * ChannelStatus uses it to read back the state of all four outputs. Closing turns all four outputs
 * off before the port is released.
 */
using Allocation;
using App.Interop;
using App.Strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Instruments
{
    [ToolboxItem(false)]
    public class SerialChannel : DeviceComponent
    {
        public SerialChannel(IContainer container, string verComPort) : base(container, verComPort)
        {
            SetConnectionTimeout(9600U);
            status = new ChannelStatus(this);
            Settings().Code(StringTable.CachedText2039() + ConnectionName());
            Settings().Label(StringTable.CachedText2040());
            Settings().Unit(StringTable.GetString67());
            Settings().Note(StringTable.GetString67());
        }
        /// <summary>
        /// Works like MeasurementChannel.SendQuery but with raw bytes: it stops once exactly
        /// viToRecv bytes have been collected, not on a terminator. Pending input is cleared first
        /// so the count starts with this reply.
        /// </summary>
        public void ReadResponse(List<byte> rsBytes, int viToRecv, out List<byte> rdBytes)
        {
            try
            {
                Connection().ReadText();
                Connection().Write(rsBytes);
                uint tmout = Timeout();
                DateTime startTime = DateTime.Now;
                DateTime toTime = startTime.AddMilliseconds(tmout);
                List<byte> rdBs = new List<byte>();
                while (true)
                {
                    List<byte> charBs;
                    if (!Connection().Read(out charBs))
                    {
                        System.Threading.Thread.Sleep(1);
                        if (DateTime.Now < toTime)
                        {

                            continue;
                        }
                        else
                        {
                            // The request bytes are decoded as ASCII only so they can appear in
                            // the error text, together with the number of bytes received before
                            // the deadline.
                            string errMsg = StringTable.CachedText2009() + Connection().PortName() + StringTable.CachedText2010() + System.Text.Encoding.ASCII.GetString(rsBytes.ToArray()) + StringTable.CachedText2011() + string.Format(StringTable.CachedText1143(), rdBs.Count);
                            throw new TimeoutException(errMsg);
                        }
                    }
                    rdBs.AddRange(charBs);
                    if (rdBs.Count == viToRecv)
                    {
                        break;
                    }
                }
                rdBytes = rdBs;
            }
            catch (TimeoutException e)
            {
                string errMsg = StringTable.CachedText2012();
                // Whatever arrived after the deadline goes into rdBytes and the message; the
                // original timeout stays as the inner exception.
                Connection().Read(out rdBytes);
                string rdStr = System.Text.Encoding.ASCII.GetString(rdBytes.ToArray());
                string sentStr = System.Text.Encoding.ASCII.GetString(rsBytes.ToArray());
                string msg = string.Format(errMsg, ConnectionName(), sentStr, rdStr);
                throw new TimeoutException(msg, e);
            }
        }
        public uint Timeout()
        {
            return timeout;
        }
        public void Timeout(uint value)
        {
            timeout = value;
        }
        public uint DefaultTimeout()
        {
            return 1000U;
        }
        /// <summary>
        /// Sets both the valid channel range in SetChannel and the reply length that
        /// ChannelStatus.ReadStatus waits for.
        /// </summary>
        public byte ChannelCount()
        {
            return 4;
        }
        public ChannelStatus Status()
        {
            return status;
        }
        /// <summary>
        /// A suspended channel returns before validation, so even an out-of-range id does not throw
        /// then.
        /// </summary>
        public void SetChannel(int voId, bool onOrOff)
        {
            if (IsSuspended()) return;
            byte onOrOffByte = onOrOff ? (byte)1U : (byte)0U;
            if (0 > voId)
            {
                throw new Exception(StringTable.CachedText2041() + voId.ToString());
            }
            if (this.ChannelCount() <= voId)
            {
                throw new Exception(StringTable.CachedText2041() + voId.ToString());
            }
            // Channels are zero-based in the API and one-based on the wire. For example,
            // SetChannel(2, true) sends 255, 3, 1.
            byte voIdByte = (byte)((int)voId + 1);
            List<byte> rsBytes = new List<byte> { 255, voIdByte, onOrOffByte };
            Connection().Write(rsBytes);
        }
        public void EnableChannel(int vuId)
        {
            SetChannel(vuId, true);
        }
        public void DisableChannel(int vuIdt)
        {
            SetChannel(vuIdt, false);
        }
        override public void Reconnect()
        {
            base.Reconnect();
            Connection().ReadText();
        }
        /// <summary>
        /// All four disables share one try block, so a failure skips the remaining ones. The error
        /// is only reported, and base.Close always runs in finally.
        /// </summary>
        override public void Close()
        {
            try
            {
                DisableChannel(0);
                DisableChannel(1);
                DisableChannel(2);
                DisableChannel(3);
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
            finally
            {
                base.Close();
            }
        }
        private readonly ChannelStatus status;
        private uint timeout = 1000U;
    }
}
