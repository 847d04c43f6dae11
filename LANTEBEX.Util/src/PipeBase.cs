/*
 * Named-pipe clients built on Win32 calls: PipeClient does one request and reply per WriteMessage
 * through CallNamedPipe, while PipeROClient opens the pipe read-only and streams incoming messages
 * to MsgReceived from a background thread. Both move UTF-16 text through unmanaged buffers of
 * _PipeBufferSize bytes, zeroed before each use and decoded by ReadBufferString, which drops
 * everything after the first NUL. PipeBase supplies the shared pipe name, buffer size, timeout and
 * DebugLog/ErrorLog routing. PipeROClient delivers nothing until Start and keeps its thread until
 * Stop or Dispose; its errors reach the receiver as '#'-wrapped strings starting with ERR.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using LANTEBEX.WinAPI;

namespace LANTEBEX.Util
{
    public delegate void LogHandler(string msg);
    /// <summary>
    /// idx is the pipe instance; the handler's answer is the receiver's status text.
    /// </summary>
    public delegate string MsgReceivedHandler(uint idx, string msg);
    public delegate void PipeDisconnectedHandler(uint idx);

    public abstract class PipeBase : IDisposable
    {
        protected enum LogLevel
        {
            DEBUG = 0,
            ERROR = 1
        }

        public event LogHandler DebugLog;
        public event LogHandler ErrorLog;

        /// <summary>
        /// Size in bytes of every unmanaged buffer, so at most 256 UTF-16 chars per message; the
        /// 5000 below is the CallNamedPipe timeout in milliseconds.
        /// </summary>
        protected uint _PipeBufferSize = 512;
        protected uint _PipeOperationTimeout = 5000;

        /// <summary>
        /// Default path; both subclass constructors overwrite it with their argument.
        /// </summary>
        protected string _PipeName = "\\\\.\\pipe\\LantebexPipe";
     
        /// <summary>
        /// Routes msg only to the subscribers for its level, and writes it to the console in every
        /// case.
        /// </summary>
        protected void WriteLog(LogLevel level, string msg)
        {
            switch (level)
            {
                case LogLevel.DEBUG:
                    {
                        if (DebugLog != null) 
                            DebugLog(msg);
                        break;
                    }
                case LogLevel.ERROR:
                    {
                        if (ErrorLog != null) 
                            ErrorLog(msg);
                        break;
                    }
            }
            Console.WriteLine(msg);
        }

        public virtual void Dispose()
        {
        }
    }


    public class PipeClient : PipeBase
    {
        /// <summary>
        /// Allocated once per instance and reused by every WriteMessage under _PipeLock; Dispose
        /// frees them.
        /// </summary>
        private IntPtr sendBuff = IntPtr.Zero;
        private IntPtr readBuff = IntPtr.Zero;
        /// <summary>
        /// A field rather than a local, so a retry's result overwrites the value the outer call
        /// returns.
        /// </summary>
        private string reply;
        private Object _PipeLock;
        /// <summary>
        /// Set only while the single retry runs, so a PIPERR reply is retried at most once per
        /// outer call.
        /// </summary>
        private bool _PipeRetried;

        public PipeClient(string PipeName)
            : base()
        {
            readBuff = Marshal.AllocHGlobal((int)_PipeBufferSize);
            sendBuff = Marshal.AllocHGlobal((int)_PipeBufferSize);
            _PipeName = PipeName;
            _PipeLock = new Object();
        }
       
        /// <summary>
        /// Returns the receiver's reply text, or a string starting with "ERROR," when the message
        /// is too long or CallNamedPipe fails.
        /// </summary>
        public string WriteMessage(string message)
        {
            lock (_PipeLock)
            {
                int readByte = 0;
                // NOTE: set receive buffer zero each time
                // to prevent from receiving any preserved messages
                byte[] zeroBuf = new byte[_PipeBufferSize];
                Marshal.Copy(zeroBuf, 0, sendBuff, (int)_PipeBufferSize);
                Marshal.Copy(zeroBuf, 0, readBuff, (int)_PipeBufferSize);
                // Append header (#) & tail (#) to message, in case message includes return character
                byte[] msgBytes = System.Text.Encoding.Unicode.GetBytes("#" + message + "#");
                // A 254-char message becomes 256 chars with the markers, 512 bytes, and fits; 255
                // chars gives 514 bytes and is rejected before any pipe call.
                if (msgBytes.Length > (int)_PipeBufferSize)
                {
                    WriteLog(LogLevel.DEBUG, string.Format("Message length {0:D} exceeds pipe buffer size {1:D}", msgBytes.Length, _PipeBufferSize));
                    reply = "ERROR,Message too long";
                    return reply;
                }
                Marshal.Copy(msgBytes, 0, sendBuff, msgBytes.Length);
                // CallNamedPipe connects, writes, reads the reply into readBuff and closes in one
                // call, waiting up to _PipeOperationTimeout ms for a free instance; readByte
                // receives the reply length in bytes.
                if (WinAPIs.CallNamedPipe(_PipeName, sendBuff, msgBytes.Length, readBuff, (int)_PipeBufferSize, ref readByte, (int)_PipeOperationTimeout) != true)
                {
                    WriteLog(LogLevel.DEBUG, string.Format("CallNamePipe failed with error {0:D}", Marshal.GetLastWin32Error()));                   
                    reply = "ERROR,Read/Write pipe failed";
                    return reply;
                }
                // The reply is returned as decoded, with no markers removed.
                reply = ReadBufferString(readBuff, readByte, (int)_PipeBufferSize);
                try
                {
                    // Only the text before the first comma is compared. The recursive call
                    // reenters _PipeLock, which Monitor allows on the same thread, and the finally
                    // clears the flag so the next outer call may retry again. Exceptions here are
                    // swallowed and the current reply is returned.
                    if (reply.Split(',')[0] == "PIPERR" && !_PipeRetried)
                        // oops, we got pipe error, maybe pipe is half broken, maybe we'r lucky ;>
                        // try again
                    {
                        _PipeRetried = true;
                        try
                        {
                            return WriteMessage(message);
                        }
                        finally
                        {
                            _PipeRetried = false;
                        }
                    }
                }
                catch
                { }   // suppress exception
                return reply;
            }
        }

        private static string ReadBufferString(IntPtr buffer, int byteCount, int bufferSize)
        {
            // Clamps the byte count to 0..bufferSize and halves it into UTF-16 chars, dropping an
            // odd trailing byte: 11 bytes read gives 5 chars, and a negative count gives an empty
            // string.
            int count = Math.Max(0, Math.Min(byteCount, bufferSize)) / 2;
            string s = Marshal.PtrToStringUni(buffer, count);
            // Cutting at the first NUL keeps zeroed padding out of the returned text.
            int nul = s.IndexOf('\0');
            return nul >= 0 ? s.Substring(0, nul) : s;
        }

        /// <summary>
        /// Zeroing the pointers after freeing makes a repeated Dispose free nothing.
        /// </summary>
        public override void Dispose()
        {
            if (sendBuff != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(sendBuff);
                sendBuff = IntPtr.Zero;
            }
            if (readBuff != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(readBuff);
                readBuff = IntPtr.Zero;
            }
            base.Dispose();
        }
    }

    public class PipeROClient : PipeBase
    {
        public enum PipeState
        {
            CONNECTED,
            CONNECTING,
            DISCONNECTED,
            PIPE_ERROR
        }

        private Thread _PipeThread;

        private IntPtr hPipe = IntPtr.Zero;
        private IntPtr readBuff;

        private NativeOverlapped Overlapped = new NativeOverlapped();
        /// <summary>
        /// The OVERLAPPED given to ReadFile and GetOverlappedResult lives in this one-element
        /// array, pinned by _OverlappedPin, because the OS writes to it while a read is pending and
        /// it must not move.
        /// </summary>
        private NativeOverlapped[] _OverlappedSlot = new NativeOverlapped[1];
        private GCHandle _OverlappedPin;

        /// <summary>
        /// Two manual-reset events: [0] signals completion of the pending read, [1] is the stop
        /// request set by Stop or Dispose.
        /// </summary>
        private IntPtr[] _PipeEvents;
        /// <summary>
        /// Written only by the pipe thread and read through pipeState without locking.
        /// </summary>
        private PipeState pState = PipeState.DISCONNECTED;

        /// <summary>
        /// Raised on the pipe thread with index 0; its return value is ignored here.
        /// </summary>
        public event MsgReceivedHandler MsgReceived;

        public PipeROClient(string PipeName)
            : base()
        {
            readBuff = Marshal.AllocHGlobal((int)_PipeBufferSize);

            _PipeEvents = new IntPtr[2];
            _PipeEvents[0] = WinAPIs.CreateEvent(IntPtr.Zero, true, false, IntPtr.Zero);
            _PipeEvents[1] = WinAPIs.CreateEvent(IntPtr.Zero, true, false, IntPtr.Zero);

            Overlapped.EventHandle = _PipeEvents[0];
            _OverlappedSlot[0].EventHandle = _PipeEvents[0];
            _OverlappedPin = GCHandle.Alloc(_OverlappedSlot, GCHandleType.Pinned);


            _PipeName = PipeName;
            _PipeThread = new Thread(new ThreadStart(PipeThreadFunc));
        }

        /// <summary>
        /// Starts the thread if it never ran, or replaces a finished thread with a new one; in any
        /// other state the call does nothing.
        /// </summary>
        public void Start()
        {
            if (_PipeThread.ThreadState == ThreadState.Unstarted)
                _PipeThread.Start();
            else if (_PipeThread.ThreadState == ThreadState.Stopped)
            {
                // Not support restart a stopped thread;
                // We have to destory the original instance,
                // And then create a new instance.
                _PipeThread = new Thread(new ThreadStart(PipeThreadFunc));
                _PipeThread.Start();
            }
        }

        /// <summary>
        /// Signals stop and waits up to 10 seconds only when the thread reports Running; both
        /// events are then reset so a later Start does not see a stale stop or completion signal.
        /// </summary>
        public void Stop()
        {
            if (_PipeThread.ThreadState == ThreadState.Running)
            {
                if (WinAPIs.SetEvent(_PipeEvents[1]) == true)
                    _PipeThread.Join(10000);
            }
            WinAPIs.ResetEvent(_PipeEvents[0]);
            WinAPIs.ResetEvent(_PipeEvents[1]);
        }

        public PipeState pipeState
        {
            get { return pState; }
        }

        private void PipeThreadFunc()
        {
            int err = 0;
            int bytesRead = 0;
            uint retEvent = 0;
            bool fSuccess = false;
            // Connect loop: retries CreateFile only while the server reports every instance busy.
            pState = PipeState.CONNECTING;
            do
            {
                hPipe = WinAPIs.CreateFile(
                    _PipeName,
                    WinAPIs.GENERIC_READ,
                    0,
                    IntPtr.Zero,
                    WinAPIs.OPEN_EXISTING,
                    WinAPIs.FILE_FLAG_OVERLAPPED,
                    IntPtr.Zero
                );

                // -1 is INVALID_HANDLE_VALUE, CreateFile's failure result.
                if (hPipe.ToInt32() != -1)
                {
                    pState = PipeState.CONNECTED;
                    break;
                }

                err = Marshal.GetLastWin32Error();
                // Any error other than busy ends the thread at once. On busy, WaitNamedPipe blocks
                // up to 20 seconds for a free instance and the loop retries; if that wait fails
                // the thread ends.
                if (err != 231) // ERROR_PIPE_BUSY
                {
                    WriteLog(LogLevel.DEBUG, "PipeThreadFunc() : CreateFile fail, errno = " + err);
                    if (MsgReceived != null)
                        MsgReceived(0, "#ERR,Open pipe#");

                    pState = PipeState.DISCONNECTED;
                    return;
                }
                else if (WinAPIs.WaitNamedPipe(_PipeName, 20000) == false)
                {
                    WriteLog(LogLevel.DEBUG, "PipeThreadFunc() : CreateFile fail, pipe busy");
                    if (MsgReceived != null)
                        MsgReceived(0, "#ERR,Pipe busy#");

                    pState = PipeState.DISCONNECTED;
                    return;
                }
            } while (true);

            while (true)
            {
                // Zeroing before each read leaves bytes beyond bytesRead as NUL, which
                // ReadBufferString cuts off.
                byte[] zeroBuf = new byte[_PipeBufferSize];
                Marshal.Copy(zeroBuf, 0, readBuff, (int)_PipeBufferSize);
                // Overlapped read: ERROR_IO_PENDING is the normal outcome, not an error; starting
                // the read resets event [0], and completion sets it.
                fSuccess = WinAPIs.ReadFile(hPipe, readBuff, (int)_PipeBufferSize, ref bytesRead, ref _OverlappedSlot[0]);
                if (!fSuccess)
                {
                    err = Marshal.GetLastWin32Error();
                    if (err != WinAPIs.ERROR_IO_PENDING)
                    {
                        WriteLog(PipeBase.LogLevel.DEBUG, "PipeThreadFunc() : Pipe dead");
                        if (MsgReceived != null)
                            MsgReceived(0, "#ERR,Pipe dead#");
                        WinAPIs.CloseHandle(hPipe);
                        hPipe = IntPtr.Zero;
                        pState = PipeState.PIPE_ERROR;
                        return;
                    }
                }
                // Waits without timeout for either event; 0 means the read completed, and any
                // other value, including 1 for the stop event or a failed wait, leaves the loop
                // and closes the handle.
                retEvent = WinAPIs.WaitForMultipleObjects(2, _PipeEvents, false, uint.MaxValue);

                if (retEvent != 0)
                    break;

                // bWait is false because event [0] is already signaled; if the OS still reports
                // pending, the loop starts over with a fresh zeroed buffer and a new read.
                fSuccess = WinAPIs.GetOverlappedResult(hPipe, ref _OverlappedSlot[0], ref bytesRead, false);
                if (!fSuccess)
                {
                    err = Marshal.GetLastWin32Error();
                    if (err == WinAPIs.ERROR_IO_PENDING)
                        continue;
                    else
                    {
                        WriteLog(PipeBase.LogLevel.DEBUG, "PipeThreadFunc() : Pipe dead");
                        if (MsgReceived != null)
                            MsgReceived(0, "#ERR,Pipe dead#");                       
                        WinAPIs.CloseHandle(hPipe);
                        hPipe = IntPtr.Zero;
                        pState = PipeState.PIPE_ERROR;
                        return;
                    }
                }

                // Each completed read becomes one callback with the decoded text; without a
                // subscriber the data is discarded.
                if (MsgReceived != null)
                {
                    string lRcv = ReadBufferString(readBuff, bytesRead, (int)_PipeBufferSize);
                    MsgReceived(0, lRcv);
                }
            }

            // Reached only through the stop path; the error paths close the handle themselves and
            // set PIPE_ERROR or DISCONNECTED.
            WinAPIs.CloseHandle(hPipe);
            hPipe = IntPtr.Zero;
            pState = PipeState.DISCONNECTED;
        }

        private static string ReadBufferString(IntPtr buffer, int byteCount, int bufferSize)
        {
            int count = Math.Max(0, Math.Min(byteCount, bufferSize)) / 2;
            string s = Marshal.PtrToStringUni(buffer, count);
            int nul = s.IndexOf('\0');
            return nul >= 0 ? s.Substring(0, nul) : s;
        }

        public override void Dispose()
        {
            // Unlike Stop, signals whenever the thread was ever started, then waits up to 10
            // seconds before freeing the buffer, the pin and the events the thread uses.
            if ((_PipeThread != null) && (_PipeThread.ThreadState != ThreadState.Unstarted) && (WinAPIs.SetEvent(_PipeEvents[1])))
                _PipeThread.Join(10000);

            Marshal.FreeHGlobal(readBuff);
            if (_OverlappedPin.IsAllocated)
                _OverlappedPin.Free();
            
            WinAPIs.CloseHandle(_PipeEvents[0]);
            WinAPIs.CloseHandle(_PipeEvents[1]);

            base.Dispose();
        }
    }

}
