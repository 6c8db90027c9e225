using System;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace Plugin.Core.Services
{
    /// <summary>
    /// Sends one command to the board's launcher as a single JSON line over TCP.
    /// </summary>
    public static class SocketClient
    {
        public static void SendCommand(int command, object data, string ip, int port)
        {
            byte[] line = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { command, data }) + "\n");
            try
            {
                using (var client = new TcpClient(ip, port))
                {
                    client.GetStream().Write(line, 0, line.Length);
                }
            }
            catch (SocketException)
            {
                // The launcher is not running: say so and let the plugin end normally.
                Console.WriteLine($"Host {ip}:{port} could not be reached");
            }
        }

        public static void SendToolType(string toolType, string data, string ip, int port)
        {
            SendCommand(102, new { type = toolType, data }, ip, port);
        }
    }
}
