using System.Net.Sockets;
using Plugin.Core.Services;

namespace Plugin.Pen
{
    class Program
    {
        /// <summary>
        /// Arguments are ignored; the process ends after one loopback call.
        /// </summary>
        static void Main(string[] args)
        {
            // Call the static method
            SocketClient.SendToolType("pen", "", "127.0.0.1", 56403
            );
        }
    }
}
