using System;
using System.Reflection;
using LANTEBEX.LantebexDriverAPI;
using LANTEBEX.Service;
using Xunit;

namespace LANTEBEX.Tests
{
    public class ServiceDispatcherTests
    {
        /// <summary>
        /// The service object as Main makes it, with the driver (the device stand-in) that
        /// start-up would open; the registry reading of start-up is left out.
        /// </summary>
        private static GarroLor NewService()
        {
            GarroLor service = new GarroLor();
            typeof(GarroLor).GetField("LantebexDriver", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(service, new LantebexDriver());
            return service;
        }

        /// <summary>
        /// A request as the message host hands it over: {pid, "#CMD,args#"}.
        /// </summary>
        private static string Request(GarroLor service, string command)
        {
            return service.DispatchRequest(new string[] { "00001234", "#" + command + "#" }, EventArgs.Empty);
        }

        [Fact]
        public void HandledCommandIsAnsweredByItsHandler()
        {
            GarroLor service = NewService();

            Assert.Equal("OK,2," + new LantebexDriver().Bios.GetLcdBacklightSteps(), Request(service, "GBLSTEPS"));
            Assert.Equal("OK,128,BRIGHT", Request(service, "SLSRMODE,BRIGHT"));
            Assert.Equal("OK,128,BRIGHT", Request(service, "GLSRMODE"));
        }

        [Fact]
        public void UnknownCommandIsAnsweredWithAnError()
        {
            Assert.Equal("ERR,Unknown command", Request(NewService(), "NOSUCHCMD,1"));
        }

        [Fact]
        public void CommandWithMissingArgumentsIsAnsweredWithAnError()
        {
            GarroLor service = NewService();

            // SBLLEVEL checks its arguments; GBATTINFO reads tokens[1] and throws, which the
            // dispatcher turns into an ERR reply.
            Assert.Equal("ERR,Wrong Paramter", Request(service, "SBLLEVEL"));
            Assert.StartsWith("ERR,", Request(service, "GBATTINFO"));
        }
    }
}
