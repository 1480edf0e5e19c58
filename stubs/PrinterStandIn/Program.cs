// Stand-in for the printer, which is a device and is not rebuilt here. It listens on 127.0.0.1,
// port 9100 or the port given as its first argument, and for each connection prints every chunk
// it receives as hex and as text, then a line when the sender closes the connection.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PrinterStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9100;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Printer stand-in listening on 127.0.0.1:" + port);
            // The program sends its text in GB2312, so the text column decodes it the same way.
            Encoding text = Encoding.GetEncoding("GB2312");
            byte[] buffer = new byte[8192];
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("Connection from " + client.Client.RemoteEndPoint);
                    NetworkStream stream = client.GetStream();
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        Console.WriteLine("hex:  " + BitConverter.ToString(buffer, 0, read).Replace("-", " "));
                        Console.WriteLine("text: " + text.GetString(buffer, 0, read));
                    }
                    Console.WriteLine("Connection closed");
                }
            }
        }
    }
}
