// Stands in for the network route to login.microsoftonline.com and graph.microsoft.com: an HTTP proxy on
// 127.0.0.1 (the program's HTTPS_PROXY) that answers CONNECT for those two hosts by joining the tunnel to
// the stand-ins' HTTPS endpoint, where TLS ends with the test CA's certificate. Anything else gets 502.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Belbezo.Stubs.SignIn;

internal sealed class ConnectProxy : IDisposable
{
    private readonly TcpListener _listener;
    private readonly int _targetPort;
    private readonly string[] _hosts;

    public ConnectProxy(int port, int targetPort, string[] hosts)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _targetPort = targetPort;
        _hosts = hosts;
        _listener.Start();
        _ = AcceptAsync();
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public void Dispose() => _listener.Stop();

    private async Task AcceptAsync()
    {
        try
        {
            while (true)
            {
                _ = ServeAsync(await _listener.AcceptTcpClientAsync());
            }
        }
        catch (Exception e) when (e is ObjectDisposedException or SocketException)
        {
            // The listener was stopped.
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        var head = new StringBuilder();
        var one = new byte[1];
        while (head.Length < 8192 && !head.ToString().EndsWith("\r\n\r\n") && await stream.ReadAsync(one) == 1)
        {
            head.Append((char)one[0]);
        }

        // "CONNECT login.microsoftonline.com:443 HTTP/1.1"
        if (head.ToString().Split(' ') is not ["CONNECT", var authority, ..]
            || !_hosts.Contains(authority.Split(':')[0], StringComparer.OrdinalIgnoreCase))
        {
            await stream.WriteAsync("HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"u8.ToArray());
            return;
        }

        using var target = new TcpClient();
        await target.ConnectAsync(IPAddress.Loopback, _targetPort);
        await stream.WriteAsync("HTTP/1.1 200 Connection established\r\n\r\n"u8.ToArray());
        await Task.WhenAny(stream.CopyToAsync(target.GetStream()), target.GetStream().CopyToAsync(stream));
    }
}
