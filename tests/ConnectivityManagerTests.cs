/*
 * Tests the connectivity manager's job scheduling against a loopback server. A listener registered
 * with a zero interval runs only after a successful ping. It is removed once its callback reports
 * success, and it is not run again while that callback is still outstanding.
 */
using System;
using System.Threading;
using TeldaLio;
using UnityEngine;
using Xunit;

public class ConnectivityManagerTests : SandboxTest
{
	private readonly LoopbackServer _server = new LoopbackServer();
	private readonly ConnectivityManager _manager;

	public ConnectivityManagerTests()
	{
		GenericGameObject.Initiate();
		_manager = ConnectivityManager.getInstance(new TestConfig { BaseUrl = _server.Url });
	}

	[Fact]
	public void FailedPingRunsNoJobAndSchedulesTheNextPing()
	{
		// With every ping answered 503, two pings must be seen while the job never runs.
		_server.Status = 503;
		int runs = 0;
		string name = Guid.NewGuid().ToString();
		_manager.SetListener(name, cb => runs++, 0);
		PumpUntil(() => _server.Count("/ping") >= 2);
		Assert.Equal(0, runs);
		_manager.RemoveListener(name);
	}

	[Fact]
	public void OneShotJobIsRemovedOnceItReportsSuccess()
	{
		int runs = 0;
		string name = Guid.NewGuid().ToString();
		_manager.SetListener(name, cb => { runs++; cb(true); }, 0);
		PumpUntil(() => runs == 1);
		// RemoveListener returning false shows the job was already dropped after it called
		// cb(true).
		Assert.False(_manager.RemoveListener(name));
	}

	[Fact]
	public void JobWhoseCallbackHasNotComeBackIsNotRunAgain()
	{
		int runs = 0;
		string name = Guid.NewGuid().ToString();
		_manager.SetListener(name, cb => runs++, 0);
		PumpUntil(() => runs == 1);
		// Past the job's interval, a new successful ping would run it if it were not still in flight.
		Thread.Sleep(1100);
		int pings = _server.Count("/ping");
		// DoNetworkCheck forces a fresh ping, and waiting for the ping count to rise proves that
		// ping was answered before runs is checked.
		_manager.DoNetworkCheck();
		PumpUntil(() => _server.Count("/ping") > pings);
		Pump(300);
		Assert.Equal(1, runs);
		Assert.True(_manager.RemoveListener(name));
	}
}
