using Plugin.Core;
using Plugin.Core.Services;

namespace Plugin.OpenResourceAndTextbook
{
    class Program
    {
        static void Main(string[] args)
        {
            // Sends one open request to the host over loopback, then exits.
            SocketClient.SendCommand(102, new
            {
                menuId = "resourceAndTextbook",
                action = "open",
                url = ""
            }, "127.0.0.1", 56403);
        }
    }
}
