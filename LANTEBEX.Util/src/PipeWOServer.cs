using System;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using LANTEBEX.WinAPI;

namespace LANTEBEX.Util
{
    public class PipeWOServer : PipeBase
    {
        private const int ERROR_PIPE_CONNECTED = 535;

        private uint _NumOfInstance;
        private Thread _PipeThread;
        private IntPtr _SecurityDesc;
        private SWOPipeInstance[] _PipeClients;
        private NativeOverlapped[] _Overlapped;
        private GCHandle _OverlappedPin;
        private IntPtr[] _PipeEvents;

        private string MsgToSend = null;

        public event PipeDisconnectedHandler PipeDisconnected;

        public PipeWOServer(String name, uint noi, IntPtr securitydesc)
        {
            _PipeName = name;
            _NumOfInstance = noi;
            _SecurityDesc = securitydesc;
            _PipeClients = new SWOPipeInstance[_NumOfInstance];
            _Overlapped = new NativeOverlapped[_NumOfInstance];
            _OverlappedPin = GCHandle.Alloc(_Overlapped, GCHandleType.Pinned);
            _PipeEvents = new IntPtr[_NumOfInstance + 2];
            _PipeThread = new Thread(PipeThreadFunc);
        }

        public void Start()
        {         
            if (_PipeThread.ThreadState == ThreadState.Unstarted)
            {
                _PipeThread.Start();
                return;
            }
            if (_PipeThread.ThreadState == ThreadState.Stopped)
            {
                _PipeThread = new Thread(PipeThreadFunc);
                _PipeThread.Start();
            }
        }
        public void Stop()
        {
            if (_PipeThread.ThreadState == ThreadState.Running && WinAPIs.SetEvent(_PipeEvents[_NumOfInstance + 1]) == true)
            {
                _PipeThread.Join(10000);
            }
        }

        private bool ConnectToNewClient(uint idx)
        {
            if (WinAPIs.ConnectNamedPipe(_PipeClients[idx].Pipe, ref _Overlapped[idx]) == true)
                return false;

            int err = Marshal.GetLastWin32Error();
            switch (err)
            {
                case WinAPIs.ERROR_IO_PENDING:
                    return true;
                case ERROR_PIPE_CONNECTED:
                    WinAPIs.SetEvent(_PipeEvents[idx]);
                    break;
                default:
                    WriteLog(LogLevel.DEBUG, string.Format("ConnectNamedPipe {0:D} failed with error {1:D}, assume pipe dead ...", idx, err));
                    WinAPIs.DisconnectNamedPipe(_PipeClients[idx].Pipe);
                    WinAPIs.CloseHandle(_PipeClients[idx].Pipe);
                    WinAPIs.ResetEvent(_PipeEvents[idx]);
                    _PipeClients[idx].Pipe = IntPtr.Zero;
                    break;
            }

            return false;
        }

        private void DisconnectAndReconnect(uint idx)
        {
            if (PipeDisconnected != null)
                PipeDisconnected(idx);
            if (_PipeClients[idx].Pipe.ToInt32() > 0)    // valid pipe handle ?
                WinAPIs.DisconnectNamedPipe(_PipeClients[idx].Pipe);
            _PipeClients[idx].PendingIO = ConnectToNewClient(idx);
        }

        private void PipeThreadFunc()
        {
            try
            {
                int cbret = 0;
                int err = 0;
                bool success = false;
                IntPtr sendBuffer;
                int _SendBufferSize;

                for (uint i = 0; i < _NumOfInstance; i++)
                {
                    _PipeEvents[i] = WinAPIs.CreateEvent(
                        IntPtr.Zero,
                        true,
                        true,
                        IntPtr.Zero);
                    _Overlapped[i].EventHandle = _PipeEvents[i];

                    _PipeClients[i].Pipe = WinAPIs.CreateNamedPipe(
                        _PipeName, //The unique pipe name.
                        WinAPIs.PIPE_ACCESS_OUTBOUND | WinAPIs.FILE_FLAG_OVERLAPPED, // outbound access, overlapped mode.
                        WinAPIs.PIPE_TYPE_MESSAGE | 
                        WinAPIs.PIPE_READMODE_MESSAGE, //Set as message-type stream and message-read and blocking modes.
                        _NumOfInstance,
                        _PipeBufferSize, //Number of bytes to reserve for the output buffer
                        _PipeBufferSize, //Number of bytes to reserve for the input buffer
                        _PipeOperationTimeout, //The default time-out value, in milliseconds, if the WaitNamedPipe function specifies NMPWAIT_USE_DEFAULT_WAIT. 
                        _SecurityDesc);

                    if (_PipeClients[i].Pipe.ToInt32() <= 0)
                    {
                        WriteLog(LogLevel.ERROR, string.Format("CreateNamePipe {0:D} failed with error {1:D}", i, Marshal.GetLastWin32Error()));
                        continue;
                    }

                    _PipeClients[i].PendingIO = ConnectToNewClient(i);
                }

                _PipeEvents[_NumOfInstance] = WinAPIs.CreateEvent(
                        IntPtr.Zero,
                        true,
                        false,
                        IntPtr.Zero);

                _PipeEvents[_NumOfInstance + 1] = WinAPIs.CreateEvent(
                        IntPtr.Zero,
                        true,
                        false,
                        IntPtr.Zero);


                while (true)
                {
                    int wait = (int)WinAPIs.WaitForMultipleObjects(_NumOfInstance + 2, _PipeEvents, false, WinAPIs.INFINITE);

                    if (wait < _NumOfInstance)
                    {
                        if (_PipeClients[wait].PendingIO == true)
                        {
                            success = WinAPIs.GetOverlappedResult(
                            _PipeClients[wait].Pipe,
                            ref _Overlapped[wait],
                            ref cbret,
                            true);

                            if (!success)
                            {
                                WriteLog(LogLevel.DEBUG, string.Format("Fail to GetOverlapped: instance - {0:D}, erron - {1:D}",
                                    wait, Marshal.GetLastWin32Error()));
                                continue;
                            }
                            _PipeClients[wait].PendingIO = false;
                        }

                        WinAPIs.ResetEvent(_PipeEvents[wait]);

                    }
                    else if (wait == _NumOfInstance)
                    {
                        sendBuffer = Marshal.StringToHGlobalUni(MsgToSend);
                        _SendBufferSize = (MsgToSend.Length + 1) * 2;  // WideChar = word = 2 bytes
                        for (uint i = 0; i < _NumOfInstance; i++)
                        {
                            if (_PipeClients[i].PendingIO == false)
                            {
                                success = WinAPIs.WriteFile(_PipeClients[i].Pipe,
                                    sendBuffer,
                                    _SendBufferSize,
                                    ref err,
                                    ref _Overlapped[i]);


                                if (!success)
                                {
                                    cbret = Marshal.GetLastWin32Error();
                                    if (cbret != WinAPIs.ERROR_IO_PENDING)
                                        DisconnectAndReconnect(i);
                                }
                            }
                        }

                        WinAPIs.ResetEvent(_PipeEvents[wait]);
                    }
                    else
                        break;
                }
                WriteLog(LogLevel.DEBUG, " PipeWOServer : escape the thread loop.");
            }
            catch (Exception e)
            {
                WriteLog(LogLevel.ERROR, "Pipe server stop by exception.");
                WriteLog(LogLevel.ERROR, e.Message);
                WriteLog(LogLevel.ERROR, e.StackTrace.ToString());
            }

            for (int i = 0; i < _NumOfInstance; i++)
            {
                if (_PipeClients[i].Pipe.ToInt32() > 0)
                {
                    WinAPIs.DisconnectNamedPipe(_PipeClients[i].Pipe);
                    WinAPIs.CloseHandle(_PipeClients[i].Pipe);
                    _PipeClients[i].Pipe = IntPtr.Zero;
                }
            }
            for (int i = 0; i < _NumOfInstance + 2; i++)
            {
                WinAPIs.CloseHandle(_PipeEvents[i]);
                _PipeEvents[i] = IntPtr.Zero;
            }
        }

        public void SendMessage(String msg)
        {
            MsgToSend = msg;
            WinAPIs.SetEvent(_PipeEvents[_NumOfInstance]);
        }

        public override void Dispose()
        {
            WinAPIs.SetEvent(_PipeEvents[_NumOfInstance + 1]);
            if(_SecurityDesc.ToInt32()>0)
            {
                Marshal.FreeHGlobal(_SecurityDesc);
                _SecurityDesc = IntPtr.Zero;
            }
            if (_PipeThread.ThreadState != ThreadState.Unstarted)
                _PipeThread.Join();
            if (_OverlappedPin.IsAllocated)
                _OverlappedPin.Free();
            base.Dispose();
        }

        #region Structure Definitions
        private struct SWOPipeInstance
        {
            public IntPtr Pipe;
            public bool PendingIO;
        }
        #endregion
    }
}
