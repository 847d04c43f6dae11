using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

using LANTEBEX.Util.Mtclwcp;
using static LANTEBEX.Util.MessageMgr;

namespace ExtAnt
{
	static class ExtAntennaCtrl
	{
		private static readonly int RETRY_COUNT = 10;	//-- Connect to MTCW service retry count
		private static readonly int RETRY_WAIT	= 500;	//-- Connect to MTCW service retry interval
		private static readonly int ERRORLEVEL_0 = 0;	//-- Nor error.
		private static readonly int ERRORLEVEL_1 = 1;	//-- General error. 

		private static readonly string gMutex = "{35609EAC-A935-4F6C-8B52-005465627B89}";	//-- Mutex GUID

		private static Mutex OneInstMutex = null;
		
		private enum FuncOptions
		{
			Toggle = 0,
			Internal = 1,
			Custom = 2
		}

		[STAThread]
		static int Main(string[] args)
		{
			ExtAntennaCtrl.FuncOptions iFuncParam	= FuncOptions.Toggle;
			int				iRetryCnt				= 0;
			int				iFunLevel				= ERRORLEVEL_0;
			LANTEBEX.Util.MessageMgr.MessageStruct rsp	= new LANTEBEX.Util.MessageMgr.MessageStruct();
			LANTEBEX.Util.Mtclwcp.LantebexMsgProxy g_msgSender = null;
			
			if (args.Length != 0)
			{
				// An empty first argument falls through to Toggle; any other unknown one shows
				// help and returns 0 without contacting the service.
				if (args[0].ToUpper() == "/I")
					iFuncParam = FuncOptions.Internal;
				else if (args[0].ToUpper() == "/C")
					iFuncParam = FuncOptions.Custom;
				else if (!args[0].Equals(String.Empty))
				{
					System.Windows.Forms.MessageBox.Show(
						"Parameter:\n\t" + @"[/I]: Switch all to internal." + "\n\t" + 
						@"[/C]: Switch custom settings.", @"ExtAnt Help");
					return iFunLevel = ERRORLEVEL_0;
				}
			}
			
			//-- Single instance application.
			OneInstMutex = new Mutex(true, gMutex);
			// Only a running instance's ownership makes this fail; this process then exits with
			// error level 0, the same as success.
			if (!OneInstMutex.WaitOne(TimeSpan.Zero, true)) return iFunLevel;

			try
			{
				g_msgSender = new LantebexMsgProxy("ExtAnt");
				g_msgSender.Connect(false); //-- Connect MTCW service.
				
				do {
					switch(iFuncParam)
					{
					    case FuncOptions.Toggle:  //-- Toggle External between internal and custom.
							rsp = g_msgSender.SendCommandEX(CommandSet.APPANTCONFPT);
						break;
						
						case FuncOptions.Internal: //-- Force to internal.
							// Internal is sent as ON and Custom as OFF; with no
							// argument the service decides the toggle.
							rsp = g_msgSender.SendCommandEX(CommandSet.APPANTCONFPT, DeviceState.ON.ToString());
						break;
						
						case FuncOptions.Custom:  //--Force to Custom.
							rsp = g_msgSender.SendCommandEX(CommandSet.APPANTCONFPT, DeviceState.OFF.ToString());
						break;
						
						default:
							iFunLevel = ERRORLEVEL_1;
						break;
					}
					
					// A flag above zero counts as success; anything else, including a default
					// response, is retried.
					if (rsp.flag > 0)
					{
						if (rsp.ds1 == DeviceState.OFF) 
							System.Console.WriteLine("Switch Antenna to Custom pass-through.");	
							
						iFunLevel = ERRORLEVEL_0;
						break;
					}
					else
					{
						iRetryCnt++;
						// The loop runs RETRY_COUNT + 1 attempts in all (11 with 10), about 5
						// seconds of waiting; after the last failure it still sleeps once before
						// leaving.
						if (iRetryCnt > RETRY_COUNT)
						{
							iFunLevel = ERRORLEVEL_1;
							System.Console.WriteLine("Failed to connect service.");
						}
						System.Threading.Thread.Sleep(RETRY_WAIT);
					}
				} while (iRetryCnt <= RETRY_COUNT);
			}
			catch { iFunLevel = ERRORLEVEL_1; }
			finally {
				// Runs even after an exception, which the catch reports as a general error
				// level.
				if (g_msgSender != null)
					g_msgSender.Dispose();
			}
			
			OneInstMutex.ReleaseMutex();	//-- Release single instance mutex.
			return iFunLevel;
		}		
	}
}
