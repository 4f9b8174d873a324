/*
 * Checks table loading and packet handling. DBFBase and LangBook read one JSON object per line,
 * keyed by GUID. Json decodes packets, including inherited fields, arrays and floats, and
 * Packet.Recv calls only the handler registered for the packet's type.
 */
using System.Collections.Generic;
using LibUnity;
using Xunit;

public class TableTests
{
	[Fact]
	public void RowsAreKeyedByGuidBlankLinesSkippedAndRepeatsOverwrite()
	{
		DBFBase pTable = new DBFBase();
		// Blank and CRLF lines are skipped, and the later GUID 1 row (3) replaces the earlier one
		// (2), so two rows remain.
		Assert.True(pTable.LoadJson("{\"GUID\":1,\"fTop\":2}\r\n\n{\"GUID\":2,\"fTop\":1.5}\n{\"GUID\":1,\"fTop\":3}\n", p => (float)p.Get("fTop")));
		Assert.Equal(2, pTable.Size());
		Assert.Equal(3f, pTable.Get(1));
		Assert.Equal(1.5f, pTable.Get(2));
		Assert.Null(pTable.Get(9));

		LangBook pBook = new LangBook();
		Assert.True(pBook.AddBookJson("en", "{\"GUID\":7,\"String\":\"Hello\"}\n"));
		Assert.Equal("Hello", pBook.GetString("en", 7));
		// A language with no loaded book returns null.
		Assert.Null(pBook.GetString("cn", 7));
	}

	[Fact]
	public void PacketsDecodeInheritedFieldsArraysAndFloatsAndUnknownIdsAreRefused()
	{
		C_Pkt_LStoCL_DBFWave pWave = Json.ToObject<C_Pkt_LStoCL_DBFWave>("{\"p_idx\":1103,\"m_iWaveID\":2,\"m_fTime\":3,\"m_MonsterID\":[200101,0],\"m_bExtra\":true}");
		// p_idx is decoded even though it is an inherited field.
		Assert.Equal(1103, pWave.p_idx);
		Assert.Equal(3f, pWave.m_fTime);
		Assert.Equal(new[] { 200101, 0 }, pWave.m_MonsterID);

		List<int> listGot = new List<int>();
		Packet pPacket = new Packet();
		pPacket.Add<C_Pkt_SStoCL_Result>(p => listGot.Add(p.m_iResult));
		// No handler is registered for id 999, so Recv returns false and calls nothing.
		Assert.False(pPacket.Recv(System.Text.Encoding.UTF8.GetBytes("{\"p_idx\":999}\n\0")));
		Assert.True(pPacket.Recv(System.Text.Encoding.UTF8.GetBytes(Json.ToString(new C_Pkt_SStoCL_Result { m_iResult = 4000 }) + "\n\0")));
		Assert.Equal(new List<int> { 4000 }, listGot);
	}
}
