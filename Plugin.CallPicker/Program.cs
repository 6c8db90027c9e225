using Plugin.Core.Services;

namespace Plugin.CallPicker
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            // Loopback only, so the host must already listen on this port.
            SocketClient.SendCommand(102, new
            {
                type = "picker",
                method = "open",
                data = ""
            }, "127.0.0.1", 56403);
        }
    }
}
