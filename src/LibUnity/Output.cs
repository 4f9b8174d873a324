/*
 * Static message and error sinks: callers assign the delegates, and Msg and Err prefix the current
 * time before forwarding. With no delegate assigned, the text is dropped.
 */
using System;

namespace LibUnity
{
	public class Output
	{
		//委派宣告//
		public delegate void LPFN_Output( string szMessage );
		
		//委派宣告//
		public static LPFN_Output m_pfMsg = null;
		public static LPFN_Output m_pfErr = null;

		
		//////////////////
		//提示訊息輸出//
		//////////////////
		public static void Msg(string szMessage)
		{
			if( m_pfMsg != null )
				m_pfMsg( "[" + DateTime.Now + "] " + szMessage );
		}
		
		//////////////////
		//錯誤訊息輸出//
		//////////////////
		public static bool Err(string szMessage, object Object)
		{
			if( m_pfErr != null )
				m_pfErr( "[" + DateTime.Now + "] " + ((Object != null) ? Object.ToString(): string.Empty)  + " : " + szMessage );
			
			// The result is false whether or not an error sink is set.
			return false;
		}

	}
}
