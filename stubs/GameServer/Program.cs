// A stand-in for the game's server: answers the ping and stores the uploaded files.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Usage: GameServer PORT FOLDER. Listens on http://127.0.0.1:PORT/.
/// POST /ping answers {"success":true}. POST /dbGodsView/upload decodes the base64 "data" of the
/// JSON body, writes it to FOLDER/&lt;type&gt;.gz, prints the request and answers {"success":true}.
/// A malformed upload gets 400; anything else 404.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 2 || !int.TryParse(args[0], out int port))
		{
			Console.Error.WriteLine("usage: GameServer PORT FOLDER");
			return 2;
		}
		string folder = args[1];
		Directory.CreateDirectory(folder);
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Print("listening on http://127.0.0.1:" + port + "/, storing uploads in " + Path.GetFullPath(folder));
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			try
			{
				Handle(context, folder);
			}
			catch (Exception e)
			{
				Print("request failed: " + e.Message);
				context.Response.Abort();
			}
		}
	}

	private static void Handle(HttpListenerContext context, string folder)
	{
		HttpListenerRequest request = context.Request;
		string path = request.Url.AbsolutePath;
		if (request.HttpMethod == "POST" && path == "/ping")
		{
			Answer(context, 200, "{\"success\":true}");
		}
		else if (request.HttpMethod == "POST" && path == "/dbGodsView/upload")
		{
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}
			JObject upload;
			string type;
			byte[] data;
			try
			{
				upload = JObject.Parse(body);
				type = (string)upload["type"];
				data = Convert.FromBase64String((string)upload["data"] ?? "");
			}
			catch (Exception e) when (e is JsonException || e is FormatException || e is ArgumentException)
			{
				Print("upload rejected: " + e.Message);
				Answer(context, 400, "{\"success\":false}");
				return;
			}
			if (string.IsNullOrEmpty(type) || type != Path.GetFileName(type))
			{
				Print("upload rejected: bad type " + type);
				Answer(context, 400, "{\"success\":false}");
				return;
			}
			File.WriteAllBytes(Path.Combine(folder, type + ".gz"), data);
			Print("upload type=" + type + " mmid=" + (string)upload["mmid"] + " game_name=" + (string)upload["game_name"] + " bytes=" + data.Length);
			Answer(context, 200, "{\"success\":true}");
		}
		else
		{
			Answer(context, 404, "{\"success\":false}");
		}
	}

	private static void Answer(HttpListenerContext context, int status, string json)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(json);
		context.Response.StatusCode = status;
		context.Response.ContentType = "application/json";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	private static void Print(string line)
	{
		Console.WriteLine(line);
		Console.Out.Flush();
	}
}
