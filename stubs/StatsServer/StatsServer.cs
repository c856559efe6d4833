// Stand-in for the game's stats server, which can't be had here: it counts installs per gamesid
// and answers each request with the new count. It listens on 127.0.0.1 at the port given as its
// argument; a run points the game at it through the standard http_proxy setting, so it answers
// for any host name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

public static class StatsServer
{
    private static readonly Dictionary<string, int> installs = new Dictionary<string, int>();

    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("Stats server listening on 127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static TcpListener Start(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() => Serve(listener)) { IsBackground = true }.Start();
        return listener;
    }

    private static void Serve(TcpListener listener)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                return;
            }
            using (client)
            {
                StreamReader reader = new StreamReader(client.GetStream());
                string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                string count = request.Length > 1 ? Count(request[1]) : null;
                string answer = count == null ? "404 Not Found" : "200 OK";
                byte[] body = Encoding.ASCII.GetBytes(count ?? "unknown request");
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + answer + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                client.GetStream().Write(head, 0, head.Length);
                client.GetStream().Write(body, 0, body.Length);
            }
        }
    }

    /// <summary>
    /// The new install count for installcount.php?gamesid=..., or null for any other request.
    /// </summary>
    private static string Count(string target)
    {
        Uri uri = new Uri(new Uri("http://localhost"), target);
        string gamesid = HttpUtility.ParseQueryString(uri.Query)["gamesid"];
        if (!uri.AbsolutePath.EndsWith("/installcount.php") || string.IsNullOrEmpty(gamesid))
        {
            return null;
        }
        lock (installs)
        {
            int count;
            installs.TryGetValue(gamesid, out count);
            installs[gamesid] = count + 1;
            Console.WriteLine("Install " + (count + 1) + " of " + gamesid);
            return (count + 1).ToString();
        }
    }
}
