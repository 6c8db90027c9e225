// Stand-in for the board's launcher: listens on 127.0.0.1 (port 56403, or the one given as the
// first argument) and prints every line that a plugin sends.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

int port = args.Length > 0 ? int.Parse(args[0]) : 56403;
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{port}");
while (true)
{
    using TcpClient client = listener.AcceptTcpClient();
    using var reader = new StreamReader(client.GetStream());
    string line;
    while ((line = reader.ReadLine()) != null)
        Console.WriteLine(line);
}
