using System.Net.Sockets;
using Plugin.Core.Services;

namespace Plugin.ChangeColor
{
    class Program
    {
        static void Main(string[] args)
        {
            // Sends one command to the local host on fixed port 56403; args are ignored.
            SocketClient.SendCommand(102,new
            {
                type = "changeColor",
                fromColor = "",
                toColor = ""
            }, "127.0.0.1", 56403);
        }
    }
}
