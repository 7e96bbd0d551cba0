// Stand-in for the game's ad configuration server: answers GET and POST of
// /getdata/<Account>.php?ID=<gameAbbrev> with that game's comma-separated ad network numbers,
// looked up in configs.txt beside it; an unknown account or game gets 404. It listens on
// 127.0.0.1 at the port given on its command line, and takes requests sent to it as an HTTP
// proxy (whole address in the request line) as well as plain ones.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

public static class AdConfigServer
{
	public static void Main (string[] args)
	{
		var listener = new TcpListener (IPAddress.Loopback, int.Parse (args [0]));
		listener.Start ();
		Console.WriteLine ("ad configuration server on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		string data = Path.Combine (AppContext.BaseDirectory, "configs.txt");
		while (true)
			using (TcpClient client = listener.AcceptTcpClient ())
				Answer (client.GetStream (), data);
	}

	static void Answer (NetworkStream stream, string data)
	{
		var reader = new StreamReader (stream, Encoding.ASCII);
		string request = reader.ReadLine () ?? "";
		int length = 0;
		for (string header; !string.IsNullOrEmpty (header = reader.ReadLine ());)
			if (header.StartsWith ("Content-Length:", StringComparison.OrdinalIgnoreCase))
				length = int.Parse (header.Substring (15).Trim ());
		reader.Read (new char[length], 0, length);
		string body = null;
		Match m = Regex.Match (request, @"^(GET|POST) (?:https?://[^/]+)?/getdata/([^/]+)\.php\?ID=([^ &]+) ");
		if (m.Success)
			foreach (string line in File.ReadAllLines (data)) {
				string[] f = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length == 3 && f [0] == Uri.UnescapeDataString (m.Groups [2].Value) && f [1] == Uri.UnescapeDataString (m.Groups [3].Value))
					body = f [2];
			}
		Console.WriteLine (request + " -> " + (body ?? "404"));
		string status = body == null ? "404 Not Found" : "200 OK";
		body = body ?? "unknown account or game";
		byte[] reply = Encoding.ASCII.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
		stream.Write (reply, 0, reply.Length);
	}
}
