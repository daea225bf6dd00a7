/*
 * Runs the socket layer against a loopback listener. Two TcpSockets connect and are pooled in
 * SocketManager by slot, and a service sends its request over slot 0. The peer's replies reach the
 * registered handler only when the test pumps ResponseHandleInvoker. Packet builds a framed
 * buffer, and Read loops until the whole size has arrived.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NetworkCommon;
using Xunit;

public class NetworkTests
{
    static byte[] Packet(ushort command, byte[] data)
    {
        BinPackage package = new BinPackage();
        package.Data = data;
        package.Head = new BinaryHead(command);
        package.PackageType = 1;
        return BinPackageHelper.GetNetworkSendBuffer(package);
    }

    static byte[] Read(Socket peer, int size)
    {
        byte[] buffer = new byte[size];
        // Receive can return fewer bytes than asked, so the loop continues until size bytes are
        // in.
        for (int read = 0; read < size;) read += peer.Receive(buffer, read, size - read, SocketFlags.None);
        return buffer;
    }

    [Fact]
    public void ServiceRequestsOverItsPooledSocketAndGetsRepliesForItsCommandsOnTheMainThread()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        IpInfo ip = new IpInfo { ip = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port };
        TcpSocket first = new TcpSocket(ip, 7);
        Socket firstPeer = listener.AcceptSocket();
        TcpSocket second = new TcpSocket(ip, 8);
        Socket secondPeer = listener.AcceptSocket();
        try
        {
            Assert.True(SocketManager.SocketAdd(0, first));
            // Slot 0 is already taken, so adding a second socket there fails.
            Assert.False(SocketManager.SocketAdd(0, second));
            Assert.True(SocketManager.SocketAdd(1, second));
            Assert.Same(second, SocketManager.SocketFind(1));

            TestService service = new TestService();
            byte[] reply = null;
            int thread = -1;
            service.AddServiceHandle(42, (data, socket) => { reply = data; thread = Thread.CurrentThread.ManagedThreadId; return CommandCallbackType.Continue; });

            byte[] request = Packet(42, new byte[] { 1, 2, 3 });
            Assert.Equal(NetworkCommon.SERVICE_CODE.SUCCESS, service.Request(request));
            Assert.Equal(request, Read(firstPeer, request.Length));

            // Group 8 was given to the second socket when it was built, so only its peer receives
            // this.
            SocketManager.SocketSendByGroup(8, request);
            Assert.Equal(request, Read(secondPeer, request.Length));

            // The packet for command 41 has no handler and must not reach the handler for 42.
            firstPeer.Send(Packet(41, new byte[] { 9 }));
            byte[] answer = Packet(42, new byte[] { 4, 5, 6, 7 });
            firstPeer.Send(answer);
            Stopwatch clock = Stopwatch.StartNew();
            while (reply == null && clock.ElapsedMilliseconds < 5000)
            {
                // Replies are queued and run only when DO is called, here on the test thread, as
                // the thread id check below confirms.
                ResponseHandleInvoker.Instance.DO();
                Thread.Sleep(5);
            }
            Assert.Equal(answer, reply);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            Assert.Equal(new byte[] { 4, 5, 6, 7 }, BinPackageHelper.ParseReceiveData(reply).Data);

            service.ClearService();
            Assert.True(SocketManager.SocketClose(0));
            Assert.Null(SocketManager.SocketFind(0));
            // With slot 0 closed, the request finds no socket and gives ERROR_NOFOUND.
            Assert.Equal(NetworkCommon.SERVICE_CODE.ERROR_NOFOUND, service.Request(request));
        }
        finally
        {
            SocketManager.SocketCloseAll();
            listener.Stop();
        }
    }
}
