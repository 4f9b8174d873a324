// Stand-in for the game's server: listens on 127.0.0.1, reads the client's requests (UTF-8 JSON
// objects, each ending in "\n\0"), and answers each with the packets the client's code waits for,
// data packets first and the Result (100) last, computed from the request and a small in-memory
// state. It is not the real server: no database, no real Facebook or store checks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LibUnity;

namespace GameServerStandIn
{
	/// <summary>
	/// The server stand-in. Start(port) listens (0 = any free port) and returns the port; Stop()
	/// closes the listener and every connection. One thread per connection; the state is guarded by
	/// one lock, so requests are handled one at a time in arrival order.
	/// </summary>
	public partial class GameServer
	{
		#region Members
		private readonly object m_Lock = new object();
		private TcpListener m_ccListener;
		private Thread m_ccAccept;
		private readonly List<TcpClient> m_listClient = new List<TcpClient>();
		private volatile bool m_bRunning;

		private readonly ServerTables m_Tables = new ServerTables();
		/// <summary>Seeded, so the draws, upgrade chances, invite and treasure codes repeat from run to run.</summary>
		private readonly Random m_Random = new Random(1);
		private int m_iNextGUID = 1000;
		private readonly SortedDictionary<int, PlayerState> m_Players = new SortedDictionary<int, PlayerState>();
		private readonly Dictionary<string, PlayerState> m_PlayersByFB = new Dictionary<string, PlayerState>();
		private readonly Dictionary<string, PlayerState> m_PlayersByInvite = new Dictionary<string, PlayerState>();
		private readonly Dictionary<string, TreasureCode> m_Treasure = new Dictionary<string, TreasureCode>();
		private readonly List<string> m_listTreasureCode = new List<string>();
		private readonly List<ActivityState> m_listActivity = new List<ActivityState>();
		#endregion

		#region Public
		public GameServer()
		{
			Clock = () => DateTime.Now;
			CreateWorld();
		}

		/// <summary>The port listened on, 0 before Start.</summary>
		public int Port { get; private set; }

		/// <summary>Where a line per request goes (null = nowhere). Program sets standard error.</summary>
		public TextWriter Log { get; set; }

		/// <summary>The server's clock (cooldowns, energy regeneration, gift times).</summary>
		public Func<DateTime> Clock { get; set; }

		/// <summary>The valid treasure codes made at start, each good once per player.</summary>
		public IList<string> TreasureCodes
		{
			get { return m_listTreasureCode.AsReadOnly(); }
		}

		/// <summary>What a treasure code gives, e.g. "100 diamonds".</summary>
		public string DescribeTreasure(string szCode)
		{
			lock (m_Lock)
			{
				TreasureCode pCode;
				return m_Treasure.TryGetValue(NormalizeCode(szCode), out pCode) ? pCode.Describe() : string.Empty;
			}
		}

		/// <summary>
		/// Opens a stage at a difficulty for a player, as clearing the stages before it would: a
		/// later stage's mode is reached without playing the ones before.
		/// </summary>
		public void OpenStage(int iGUID, int iStage, int iDifficult)
		{
			lock (m_Lock)
			{
				PlayerState pPlayer = Find(iGUID);
				if (!pPlayer.Stages.ContainsKey(iStage))
				{
					pPlayer.Stages[iStage] = new StageRecord();
				}
				pPlayer.Stages[iStage].Status[iDifficult] = 1;
			}
		}

		/// <summary>Gives a player a hero at quality 1, as a hero card gift would; a draw of it is a repeat.</summary>
		public void GiveHero(int iGUID, int iHero)
		{
			lock (m_Lock)
			{
				GiveHero(Find(iGUID), iHero, 1);
			}
		}

		public int Start(int iPort)
		{
			m_ccListener = new TcpListener(IPAddress.Loopback, iPort);
			m_ccListener.Start();
			Port = ((IPEndPoint)m_ccListener.LocalEndpoint).Port;
			m_bRunning = true;
			m_ccAccept = new Thread(AcceptLoop);
			m_ccAccept.IsBackground = true;
			m_ccAccept.Name = "GameServer accept";
			m_ccAccept.Start();
			return Port;
		}

		public void Stop()
		{
			if (!m_bRunning)
			{
				return;
			}
			m_bRunning = false;
			m_ccListener.Stop();
			lock (m_listClient)
			{
				foreach (TcpClient ccClient in m_listClient)
				{
					try
					{
						ccClient.Client.Shutdown(SocketShutdown.Both);
					}
					catch (Exception)
					{
					}
					ccClient.Close();
				}
				m_listClient.Clear();
			}
			m_ccAccept.Join(2000);
		}
		#endregion

		#region Connections
		private void AcceptLoop()
		{
			while (m_bRunning)
			{
				TcpClient ccClient;
				try
				{
					ccClient = m_ccListener.AcceptTcpClient();
				}
				catch (Exception)
				{
					break;
				}
				lock (m_listClient)
				{
					if (!m_bRunning)
					{
						ccClient.Close();
						break;
					}
					m_listClient.Add(ccClient);
				}
				ccClient.NoDelay = true;
				Thread ccThread = new Thread(Serve);
				ccThread.IsBackground = true;
				ccThread.Name = "GameServer client";
				ccThread.Start(ccClient);
			}
		}

		/// <summary>
		/// Cuts the stream at each NUL byte: one read may hold several messages, and one message
		/// may come in several reads.
		/// </summary>
		private void Serve(object pState)
		{
			TcpClient ccClient = (TcpClient)pState;
			try
			{
				NetworkStream ccStream = ccClient.GetStream();
				List<byte> listMessage = new List<byte>();
				byte[] cBuffer = new byte[8192];
				int iRead;
				while (m_bRunning && (iRead = ccStream.Read(cBuffer, 0, cBuffer.Length)) > 0)
				{
					for (int i = 0; i < iRead; ++i)
					{
						if (cBuffer[i] == 0)
						{
							Handle(ccStream, listMessage.ToArray());
							listMessage.Clear();
						}
						else
						{
							listMessage.Add(cBuffer[i]);
						}
					}
				}
			}
			catch (Exception)
			{
				// The client went away, or Stop closed the connection.
			}
			finally
			{
				lock (m_listClient)
				{
					m_listClient.Remove(ccClient);
				}
				ccClient.Close();
			}
		}

		private void Handle(NetworkStream ccStream, byte[] cMessage)
		{
			string szText = Encoding.UTF8.GetString(cMessage).Trim();
			List<C_Packet> listReply = new List<C_Packet>();
			try
			{
				lock (m_Lock)
				{
					Dispatch(szText, listReply);
				}
			}
			catch (Exception ccError)
			{
				Note("bad request (" + ccError.GetBaseException().Message + "): " + szText);
				return;
			}
			StringBuilder strSend = new StringBuilder();
			foreach (C_Packet pPacket in listReply)
			{
				strSend.Append(Json.ToString(pPacket)).Append("\n\0");
			}
			byte[] cSend = Encoding.UTF8.GetBytes(strSend.ToString());
			ccStream.Write(cSend, 0, cSend.Length);
		}
		#endregion

		#region Dispatch
		/// <summary>What every request carries: its packet id and, but for the logins, the player's GUID.</summary>
		private class Request : PacketBase
		{
			public int m_iGUID = 0;
		}

		/// <summary>The logins make or find the player; every other request is of a known player, else DataBase.</summary>
		private void Dispatch(string szText, List<C_Packet> listReply)
		{
			Request pHead = Json.ToObject<Request>(szText);
			if (pHead.p_idx == 1200)
			{
				OnLoginGUID(pHead.m_iGUID, listReply);
				return;
			}
			if (pHead.p_idx == 1201)
			{
				OnLoginFBID(Json.ToObject<C_Pkt_CLtoLS_LoginFBID>(szText), listReply);
				return;
			}
			PlayerState pPlayer = Find(pHead.m_iGUID);
			if (pPlayer == null)
			{
				Note(pHead.p_idx + " for unknown player " + pHead.m_iGUID + " -> DataBase");
				Result(listReply, ENUM_Result.ENUM_Result_DataBase);
				return;
			}
			switch (pHead.p_idx)
			{
				case 1000: OnData(pPlayer, Json.ToObject<C_Pkt_CLtoLS_Data>(szText), listReply); break;
				case 1300: OnStageEnter(pPlayer, Json.ToObject<C_Pkt_CLtoLS_StageEnter>(szText), listReply); break;
				case 1301: OnStageOver(pPlayer, Json.ToObject<C_Pkt_CLtoLS_StageOver>(szText), listReply); break;
				case 1400: OnTelentUnlock(pPlayer, Json.ToObject<C_Pkt_CLtoLS_TelentUnlock>(szText), listReply); break;
				case 1401: OnTelentUpgrade(pPlayer, Json.ToObject<C_Pkt_CLtoLS_TelentUpgrade>(szText), listReply); break;
				case 1500: OnGiftSingle(pPlayer, Json.ToObject<C_Pkt_CLtoLS_GiftSingle>(szText), listReply); break;
				case 1501: OnGiftAll(pPlayer, listReply); break;
				case 1600: OnItem(pPlayer, Json.ToObject<C_Pkt_CLtoLS_Item>(szText), listReply); break;
				case 1700: OnHeroIncrease(pPlayer, Json.ToObject<C_Pkt_CLtoLS_HeroIncrease>(szText), listReply); break;
				case 1701: OnHeroDrawCard(pPlayer, Json.ToObject<C_Pkt_CLtoLS_HeroDrawCard>(szText), listReply); break;
				case 1800: OnFacebookBind(pPlayer, Json.ToObject<C_Pkt_CLtoLS_FacebookBind>(szText), listReply); break;
				case 1801: OnFacebookRank(pPlayer, Json.ToObject<C_Pkt_CLtoLS_FacebookRank>(szText), listReply); break;
				case 1900: OnFriendTime(pPlayer, Json.ToObject<C_Pkt_CLtoLS_FriendTime>(szText), listReply); break;
				case 1902: OnFriendPoint(pPlayer, Json.ToObject<C_Pkt_CLtoLS_FriendPoint>(szText), listReply); break;
				case 2000: OnInvite(pPlayer, Json.ToObject<C_Pkt_CLtoLS_Invite>(szText), listReply); break;
				case 2100: OnPurchasesGoogle(pPlayer, Json.ToObject<C_Pkt_CLtoLS_PurchasesGoogle>(szText), listReply); break;
				case 2200: OnPurchasesApple(pPlayer, Json.ToObject<C_Pkt_CLtoLS_PurchasesApple>(szText), listReply); break;
				case 2400: OnTreasure(pPlayer, Json.ToObject<C_Pkt_CLtoLS_Treasure>(szText), listReply); break;
				default:
					Note(pHead.p_idx + " unknown packet, no reply");
					break;
			}
		}
		#endregion

		#region Helpers
		private DateTime Now
		{
			get { return Clock(); }
		}

		private void Note(string szLine)
		{
			TextWriter pLog = Log;
			if (pLog != null)
			{
				lock (pLog)
				{
					pLog.WriteLine("[GameServer] " + szLine);
					pLog.Flush();
				}
			}
		}

		/// <summary>The player of a GUID, with energy brought up to date; null when unknown.</summary>
		private PlayerState Find(int iGUID)
		{
			PlayerState pPlayer;
			if (!m_Players.TryGetValue(iGUID, out pPlayer))
			{
				return null;
			}
			pPlayer.RegenEnergy(Now);
			return pPlayer;
		}

		private static string NormalizeCode(string szCode)
		{
			return szCode.Trim().Replace("-", string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
		}

		private static string TimeText(DateTime Time)
		{
			return Time.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}

		private static void Result(List<C_Packet> listReply, ENUM_Result eResult)
		{
			Result(listReply, (int)eResult);
		}

		private static void Result(List<C_Packet> listReply, int iResult)
		{
			C_Pkt_SStoCL_Result pPacket = new C_Pkt_SStoCL_Result();
			pPacket.m_iResult = iResult;
			listReply.Add(pPacket);
		}

		private static C_Pkt_LStoCL_DataPlayerUpdate PlayerUpdate(PlayerState pPlayer)
		{
			C_Pkt_LStoCL_DataPlayerUpdate pPacket = new C_Pkt_LStoCL_DataPlayerUpdate();
			pPacket.m_iMoney = pPlayer.iMoney;
			pPacket.m_iEnergy = pPlayer.iEnergy;
			pPacket.m_iDiamond = pPlayer.iDiamond;
			pPacket.m_iFriendPoint = pPlayer.iFriendPoint;
			return pPacket;
		}

		private static C_Pkt_LStoCL_DataHeroCards HeroCard(PlayerState pPlayer, int iHero)
		{
			HeroState pHero = pPlayer.Heroes[iHero];
			C_Pkt_LStoCL_DataHeroCards pPacket = new C_Pkt_LStoCL_DataHeroCards();
			pPacket.m_iHero = iHero;
			pPacket.m_iQuality = pHero.iQuality;
			pPacket.m_iLevel = pHero.iLevel;
			pPacket.m_iExp = pHero.iExp;
			return pPacket;
		}

		private static C_Pkt_LStoCL_DataTelent TelentPacket(PlayerState pPlayer, int iTelent)
		{
			C_Pkt_LStoCL_DataTelent pPacket = new C_Pkt_LStoCL_DataTelent();
			pPacket.m_iTelent = iTelent;
			pPacket.m_iLevel = pPlayer.Telents[iTelent];
			return pPacket;
		}

		private static C_Pkt_LStoCL_DataItemBag ItemPacket(PlayerState pPlayer, int iItem)
		{
			C_Pkt_LStoCL_DataItemBag pPacket = new C_Pkt_LStoCL_DataItemBag();
			pPacket.m_iItem = iItem;
			pPacket.m_iCount = pPlayer.ItemCount(iItem);
			return pPacket;
		}

		private static void AddItem(PlayerState pPlayer, int iItem, int iCount)
		{
			pPlayer.Items[iItem] = pPlayer.ItemCount(iItem) + iCount;
		}
		#endregion
	}
}
