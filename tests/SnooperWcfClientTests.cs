/*
 * Hosts a ProviderService on a fresh loopback net.tcp port for each test and drives a
 * SnooperChannel against it. service.Run pushes events and PCM blocks to subscribed clients. These
 * arrive on other threads, so handlers add to a list under a lock and Wait polls that list.
 * Dispose aborts the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using SnooperProvider;
using SnooperWcfClient;
using Xunit;

/// <summary>
/// SnooperChannel against the stand-in Provider service, hosted in the test.
/// </summary>
public class SnooperWcfClientTests : IDisposable
{
    /// <summary>
    /// The host serves this same instance, so service.Run reaches the clients connected through it.
    /// </summary>
    readonly ProviderService service = new ProviderService();
    readonly string url;
    readonly ServiceHost host;

    public SnooperWcfClientTests()
    {
        url = FreeUrl();
        // The false opens the host without Windows credentials; ConnectsWithWindowsCredentials
        // opens one with true.
        host = ProviderService.Open(service, url, false);
    }

    static string FreeUrl()
    {
        // Port 0 lets the system pick a free port; the listener is stopped at once so the host can
        // bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return "net.tcp://localhost:" + port + "/Provider";
    }

    /// <summary>
    /// Subscribes, and waits with a two-way call until the one-way Subscribe has been served.
    /// </summary>
    static void Subscribe(SnooperChannel channel, string name)
    {
        channel.Client.Subscribe(name);
        channel.Client.Command("sync");
    }

    public void Dispose()
    {
        // Abort tears the host down at once, without a graceful close.
        host.Abort();
    }

    /// <summary>
    /// Waits for the count-th item; the handlers add under a lock on the same list.
    /// </summary>
    static T Wait<T>(List<T> received, int count = 1)
    {
        // 100 tries 50 ms apart give about five seconds.
        for (int i = 0; i < 100; i++)
        {
            lock (received)
                if (received.Count >= count)
                    return received[count - 1];
            Thread.Sleep(50);
        }
        throw new Xunit.Sdk.XunitException("nothing arrived");
    }

    [Fact]
    public void SendsCommandsAndSplitsEventFields()
    {
        var channel = new SnooperChannel(url);
        var events = new List<Tuple<string, List<string>>>();
        channel.SnooperEvent += (sender, type, info) => { lock (events) events.Add(Tuple.Create(type, info)); };

        // The service answers a command with "done: " followed by the command.
        Assert.Equal("done: status", channel.Client.Command("status"));
        Subscribe(channel, "CALL");
        // Fields split at commas outside quotes, keep their quotes and keep empty fields: 1,
        // "a,b", "" and x.
        service.Run("EVENT CALL,1,\"a,b\",,x");
        var received = Wait(events);
        Assert.Equal("CALL", received.Item1);
        Assert.Equal(new[] { "1", "\"a,b\"", "", "x" }, received.Item2);

        // A trailing comma yields a trailing empty field.
        service.Run("EVENT CALL,a,");
        Assert.Equal(new[] { "a", "" }, Wait(events, 2).Item2);

        channel.Client.UnSubscribe("CALL");
        // The two-way call makes sure the one-way UnSubscribe is served before the event is run.
        channel.Client.Command("sync");
        service.Run("EVENT CALL,late");
        // Half a second to show that no third event arrives after unsubscribing.
        Thread.Sleep(500);
        lock (events)
            Assert.Equal(2, events.Count);
        channel.Client.Abort();
    }

    [Fact]
    public void DeliversPcmBlocksWithTheirRms()
    {
        var channel = new SnooperChannel(url);
        var blocks = new List<Tuple<short[], int>>();
        channel.SnooperPcmDataEvent += (sender, data, rms) => { lock (blocks) blocks.Add(Tuple.Create(data, rms)); };
        Subscribe(channel, "REC");

        // 0.5 s at 22050 Hz in mono is 11025 samples, more than one 4096-sample block.
        var file = ViewerDriver.MakeWav(0.5, 1);
        service.Run("PCM REC " + file);
        var block = Wait(blocks);
        Assert.Equal(4096, block.Item1.Length);
        // The rms is the truncated square root of the mean square: samples 3 and 4 give sqrt(12.5)
        // ≈ 3.54, so 3.
        Assert.Equal((int)Math.Sqrt(block.Item1.Average(s => (double)s * s)), block.Item2);
        // The first block holds the first 4096 samples of the file, unchanged.
        Assert.Equal(ViewerDriver.Sine(0.5, 1).Take(4096), block.Item1);
        channel.Client.Abort();
    }

    [Fact]
    public void HandlerExceptionsReachError()
    {
        var channel = new SnooperChannel(url);
        var errors = new List<string>();
        channel.SnooperEvent += (sender, type, info) => { throw new InvalidOperationException("handler failed"); };
        channel.Error += (sender, message) => { lock (errors) errors.Add(message); };
        Subscribe(channel, "CALL");

        service.Run("EVENT CALL,x");
        // The handler's exception reaches the Error event as a message containing its text,
        // instead of escaping to the caller.
        Assert.Contains("handler failed", Wait(errors));
        channel.Client.Abort();
    }

    [Fact]
    public void ConnectsWithWindowsCredentials()
    {
        var secureUrl = FreeUrl();
        // A second host on another port serves the same service instance with Windows security.
        var secureHost = ProviderService.Open(service, secureUrl, true);
        var channel = new SnooperChannel(secureUrl, "user", "password");
        Assert.Equal("done: hello", channel.Client.Command("hello"));
        channel.Client.Abort();
        secureHost.Abort();
    }

    [Fact]
    public void DisposeClosesTheConnection()
    {
        var channel = new SnooperChannel(url);
        var client = channel.Client;
        client.Command("hello");

        // under Mono, Close closes the connection, then waits out the close timeout and throws
        var error = Record.Exception(() => channel.Dispose());
        // Accepts either a clean dispose or the timeout.
        Assert.True(error == null || error is TimeoutException, "" + error);
        Assert.NotEqual(CommunicationState.Opened, client.State);
        // After Dispose the client is no longer open, and any further call fails.
        Assert.ThrowsAny<Exception>(() => client.Command("again"));
    }
}
