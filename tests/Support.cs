using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using TeldaLio;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh data folder and an empty frame loop for each test.</summary>
public abstract class SandboxTest
{
	static SandboxTest()
	{
		// The tests block a pool thread while they run frames; the SDK's network callbacks need others at once.
		ThreadPool.SetMinThreads(16, 16);
	}

	protected readonly string Root = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));

	protected SandboxTest()
	{
		FrameLoop.Reset();
		Directory.CreateDirectory(Root);
		Application.persistentDataPath = Root;
	}

	/// <summary>Runs frames for the given real time.</summary>
	protected static void Pump(int ms)
	{
		var end = DateTime.UtcNow.AddMilliseconds(ms);
		while (DateTime.UtcNow < end)
		{
			FrameLoop.RunFrame();
			Thread.Sleep(5);
		}
	}

	/// <summary>Runs frames until the condition holds, giving network threads real time to answer.</summary>
	protected static void PumpUntil(Func<bool> condition, int timeoutMs = 10000)
	{
		var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
		while (!condition())
		{
			Assert.True(DateTime.UtcNow < end, "timed out");
			FrameLoop.RunFrame();
			Thread.Sleep(5);
		}
	}
}

public class TestConfig : IStaticConfiguration
{
	public string BaseUrl;
	public string getBaseUrl() { return BaseUrl; }
	public string getPNEnv() { return "test"; }
}

/// <summary>A server on loopback that records each request and answers with a set status and body.</summary>
public sealed class LoopbackServer : IDisposable
{
	private readonly HttpListener _listener = new HttpListener();
	public readonly List<(string Path, string Body)> Requests = new List<(string, string)>();
	public int Status = 200;
	public string Answer = "{\"success\":true}";

	public LoopbackServer()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port;
		_listener.Prefixes.Add(Url + "/");
		_listener.Start();
		Task.Run(Serve);
	}

	public string Url { get; }

	public int Count(string path)
	{
		lock (Requests)
		{
			return Requests.FindAll(r => r.Path == path).Count;
		}
	}

	private async Task Serve()
	{
		while (_listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await _listener.GetContextAsync(); } catch { return; }
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			lock (Requests)
			{
				Requests.Add((context.Request.Url.AbsolutePath, body));
			}
			context.Response.StatusCode = Status;
			var bytes = System.Text.Encoding.UTF8.GetBytes(Answer);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	public void Dispose()
	{
		_listener.Close();
	}
}
