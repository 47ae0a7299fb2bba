// Stand-in for the game's server (what BBwww/Arkwww call), listening on 127.0.0.1.
// It answers /checkreturnitem.php with the content of <user_id>.dat from its data folder (the file
// that the MakeReturnItem debug scene writes), or "no user". user_id comes from the query string or,
// as Arkwww posts it, from the form body.
// From code: GameServer.Start(dataDir, port) (port 0 picks a free one) returns the port.
// As a program: GameServer [dataDir] [port]; it prints the address and serves until stdin closes.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public static class GameServer
{
	static TcpListener s_Listener;
	static string s_DataDir;

	public static int Start(string dataDir, int port)
	{
		Stop();
		s_DataDir = Path.GetFullPath(dataDir);
		s_Listener = new TcpListener(IPAddress.Loopback, port);
		s_Listener.Start();
		TcpListener listener = s_Listener;
		Task.Run(() => AcceptLoop(listener));
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	public static void Stop()
	{
		if (s_Listener != null)
			s_Listener.Stop();
		s_Listener = null;
	}

	static async Task AcceptLoop(TcpListener listener)
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); }
			catch (Exception) { return; }	// stopped
			_ = Task.Run(() => Serve(client));
		}
	}

	static void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				string head = ReadHead(stream);
				string[] lines = head.Split("\r\n");
				string[] request = lines[0].Split(' ');
				int length = 0;
				string type = "";
				foreach (string line in lines)
				{
					int colon = line.IndexOf(':');
					if (colon <= 0) continue;
					string name = line.Substring(0, colon).Trim().ToLowerInvariant();
					if (name == "content-length") length = int.Parse(line.Substring(colon + 1).Trim());
					if (name == "content-type") type = line.Substring(colon + 1).Trim();
				}
				byte[] body = new byte[length];
				stream.ReadExactly(body, 0, length);
				string target = request.Length > 1 ? request[1] : "/";
				int q = target.IndexOf('?');
				string path = q < 0 ? target : target.Substring(0, q);
				string query = q < 0 ? "" : target.Substring(q + 1);

				int status = 200;
				string answer;
				if (path == "/checkreturnitem.php")
					answer = CheckReturnItem(Param(query, "user_id") ?? FormParam(Encoding.UTF8.GetString(body), type, "user_id"));
				else
				{
					status = 404;
					answer = "not found";
				}
				byte[] data = Encoding.UTF8.GetBytes(answer);
				string reply = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n"
					+ "Content-Type: text/plain; charset=utf-8\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(reply));
				stream.Write(data);
			}
			catch (Exception e) when (e is IOException || e is FormatException || e is EndOfStreamException) { }
		}
	}

	// The content of ID.dat, or "no user" (also for an id that is not a plain file name).
	static string CheckReturnItem(string userId)
	{
		if (string.IsNullOrEmpty(userId) || !Regex.IsMatch(userId, "^[A-Za-z0-9_-]+$"))
			return "no user";
		string file = Path.Combine(s_DataDir, userId + ".dat");
		return File.Exists(file) ? File.ReadAllText(file) : "no user";
	}

	static string ReadHead(NetworkStream stream)
	{
		StringBuilder head = new StringBuilder();
		while (!head.ToString().EndsWith("\r\n\r\n"))
		{
			int b = stream.ReadByte();
			if (b < 0) throw new EndOfStreamException();
			head.Append((char)b);
		}
		return head.ToString();
	}

	static string Param(string query, string name)
	{
		foreach (string pair in query.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0 && pair.Substring(0, eq) == name)
				return WebUtility.UrlDecode(pair.Substring(eq + 1));
		}
		return null;
	}

	static string FormParam(string body, string type, string name)
	{
		if (!type.StartsWith("multipart/form-data"))
			return Param(body, name);
		Match m = Regex.Match(body, "name=\"" + name + "\"[^\\r\\n]*\\r\\n(?:[^\\r\\n]+\\r\\n)*\\r\\n(.*?)\\r\\n");
		return m.Success ? m.Groups[1].Value : null;
	}

	public static void Main(string[] args)
	{
		string dataDir = args.Length > 0 ? args[0] : ".";
		int port = Start(dataDir, args.Length > 1 ? int.Parse(args[1]) : 0);
		Console.WriteLine("GameServer: http://127.0.0.1:" + port + " serving " + Path.GetFullPath(dataDir));
		while (Console.ReadLine() != null) { }
		Stop();
	}
}
