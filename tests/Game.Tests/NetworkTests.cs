/*
 * Checks ClientNetwork against a loopback TcpListener that acts as the server. The first test
 * reads the login the client sends byte by byte, up to the "\n\0" ending, and parses it as JSON.
 * It then writes two replies in one burst and shows that each Process call passes one reply to its
 * callback. The second test points the client at port 1, where no listener is expected, so the
 * send reports failure.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using LibUnity;
using Xunit;

public class NetworkTests
{
	[Fact]
	public void LoginGoesOutAsOneMessageAndRepliesReachTheirHandlersOnePerProcess()
	{
		// Port 0 lets the system pick a free port, and the client reads it back from
		// LocalEndpoint.
		TcpListener pListener = new TcpListener(IPAddress.Loopback, 0);
		pListener.Start();
		ClientNetwork pNet = new ClientNetwork();
		C_Pkt_LStoCL_DataPlayer pPlayer = null;
		C_Pkt_SStoCL_Result pResult = null;
		pNet.m_pfDataPlayer = p => pPlayer = p;
		pNet.m_pfResult = p => pResult = p;
		pNet.Initialize();
		pNet.SetAddress("127.0.0.1", ((IPEndPoint)pListener.LocalEndpoint).Port);

		Assert.True(pNet.Send_LoginGUID(42));
		using TcpClient pServer = pListener.AcceptTcpClient();
		NetworkStream pStream = pServer.GetStream();
		StringBuilder strRecv = new StringBuilder();
		// Reading one byte at a time stops exactly at the first "\n\0", so only the login message
		// is consumed.
		while (!strRecv.ToString().EndsWith("\n\0"))
		{
			strRecv.Append((char)pStream.ReadByte());
		}
		// The trailing '\0' is trimmed so that only the JSON text and its newline reach the
		// parser.
		C_Pkt_CLtoLS_LoginGUID pLogin = Json.ToObject<C_Pkt_CLtoLS_LoginGUID>(strRecv.ToString().TrimEnd('\0'));
		Assert.Equal(1200, pLogin.p_idx);
		Assert.Equal(42, pLogin.m_iGUID);

		// Both replies go out in one write, so they can arrive in the same read.
		byte[] cReply = Encoding.UTF8.GetBytes(Json.ToString(new C_Pkt_LStoCL_DataPlayer { m_iGUID = 42, m_iMoney = 500, m_bFirstLogin = true }) + "\n\0"
			+ Json.ToString(new C_Pkt_SStoCL_Result { m_iResult = 2000 }) + "\n\0");
		pStream.Write(cReply, 0, cReply.Length);
		// Polls up to 200 times, 10 ms apart, until the first callback fires.
		for (int i = 0; i < 200 && pPlayer == null; ++i)
		{
			System.Threading.Thread.Sleep(10);
			pNet.Process();
		}
		Assert.Equal(500, pPlayer.m_iMoney);
		Assert.True(pPlayer.m_bFirstLogin);
		// The Process that delivered the player data left the result reply queued for the next
		// call.
		Assert.Null(pResult);
		pNet.Process();
		Assert.Equal(2000, pResult.m_iResult);
		pListener.Stop();
	}

	[Fact]
	public void SendWithoutServerFailsInsteadOfThrowing()
	{
		ClientNetwork pNet = new ClientNetwork();
		pNet.Initialize();
		pNet.SetAddress("127.0.0.1", 1);
		// A refused connection comes back as false rather than an exception.
		Assert.False(pNet.Send_LoginGUID(1));
	}
}
