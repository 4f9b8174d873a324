// Stand-in helper for the editor wiring (internal): finds the fields that code of their own assembly (the game) assigns, by reading its IL once; those are the code's to set, so no placeholder fills them.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
	internal static class CodeSetFields
	{
		private static readonly HashSet<long> s_Stored = new HashSet<long>();
		private static readonly Dictionary<Module, int> s_ModuleIds = new Dictionary<Module, int>();
		private static readonly HashSet<Assembly> s_Scanned = new HashSet<Assembly>();
		private static readonly Dictionary<short, OpCode> s_OpCodes = new Dictionary<short, OpCode>();
		private static int s_AssemblyCount;

		// True when a method (not a constructor, where field initialisers live) of the field's own assembly stores into it; stores by the Player's or a test's setup do not count.
		internal static bool IsSetByCode(FieldInfo f)
		{
			ScanNewAssemblies();
			return s_Stored.Contains(Key(f.Module, f.MetadataToken));
		}

		private static long Key(Module m, int token)
		{
			int id;
			if(!s_ModuleIds.TryGetValue(m, out id))
			{
				id = s_ModuleIds.Count + 1;
				s_ModuleIds[m] = id;
			}
			return ((long)id << 32) | (uint)token;
		}

		private static void ScanNewAssemblies()
		{
			Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
			if(all.Length == s_AssemblyCount)
				return;
			s_AssemblyCount = all.Length;
			foreach(Type t in Placeholders.NewGameTypes(s_Scanned))
			{
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					Scan(m, t);
			}
		}

		private static void Scan(MethodInfo method, Type type)
		{
			byte[] il;
			try
			{
				MethodBody body = method.GetMethodBody();
				il = body == null ? null : body.GetILAsByteArray();
			}
			catch(Exception)
			{
				return;
			}
			if(il == null)
				return;
			Type[] typeArgs = type.IsGenericType ? type.GetGenericArguments() : null;
			Type[] methodArgs = method.IsGenericMethod ? method.GetGenericArguments() : null;
			EnsureOpCodes();
			int i = 0;
			while(i < il.Length)
			{
				short code = il[i++];
				if(code == 0xFE && i < il.Length)
					code = (short)(0xFE00 | il[i++]);
				OpCode op;
				if(!s_OpCodes.TryGetValue(code, out op))
					return;
				if((op == OpCodes.Stfld || op == OpCodes.Stsfld) && i + 4 <= il.Length)
				{
					int token = BitConverter.ToInt32(il, i);
					try
					{
						FieldInfo f = method.Module.ResolveField(token, typeArgs, methodArgs);
						if(f.Module == method.Module)
							s_Stored.Add(Key(f.Module, f.MetadataToken));
					}
					catch(Exception)
					{
					}
				}
				i += OperandSize(op, il, i);
			}
		}

		private static void EnsureOpCodes()
		{
			if(s_OpCodes.Count > 0)
				return;
			foreach(FieldInfo f in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				OpCode op = (OpCode)f.GetValue(null);
				s_OpCodes[op.Value] = op;
			}
		}

		private static int OperandSize(OpCode op, byte[] il, int at)
		{
			switch(op.OperandType)
			{
			case OperandType.InlineNone:
				return 0;
			case OperandType.ShortInlineBrTarget:
			case OperandType.ShortInlineI:
			case OperandType.ShortInlineVar:
				return 1;
			case OperandType.InlineVar:
				return 2;
			case OperandType.InlineI8:
			case OperandType.InlineR:
				return 8;
			case OperandType.InlineSwitch:
				return at + 4 <= il.Length ? 4 + 4 * BitConverter.ToInt32(il, at) : il.Length;
			default:
				return 4;
			}
		}
	}
}
