using System.Text;

namespace tsf4g_tdr_csharp
{
	/// <summary>
	/// The line-building helpers of visualize: each entry is the indent (in spaces), the field name, and
	/// what follows it, ended by the separator where the entry is complete.
	/// </summary>
	public static class TdrBufUtil
	{
		private static void printIndent(ref TdrVisualBuf buf, int indent)
		{
			if (indent > 0)
			{
				buf.sprintf("{0}", new string(' ', indent));
			}
		}

		/// <summary>One field: "name: value" and the separator.</summary>
		public static TdrError.ErrorType printVariable(ref TdrVisualBuf buf, int indent, char separator, string name, string format, params object[] args)
		{
			printIndent(ref buf, indent);
			TdrError.ErrorType ret = buf.sprintf("{0}: ", name);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = buf.sprintf(format, args);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			return buf.sprintf("{0}", separator);
		}

		/// <summary>The header of a nested struct, followed by the separator when withSep.</summary>
		public static TdrError.ErrorType printVariable(ref TdrVisualBuf buf, int indent, char separator, string name, bool withSep)
		{
			printIndent(ref buf, indent);
			TdrError.ErrorType ret = buf.sprintf("{0}", name);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR && withSep)
			{
				ret = buf.sprintf("{0}", separator);
			}
			return ret;
		}

		/// <summary>The header of one element of a struct array: "name[index]".</summary>
		public static TdrError.ErrorType printVariable(ref TdrVisualBuf buf, int indent, char separator, string name, int index, bool withSep)
		{
			printIndent(ref buf, indent);
			TdrError.ErrorType ret = buf.sprintf("{0}[{1:d}]", name, index);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR && withSep)
			{
				ret = buf.sprintf("{0}", separator);
			}
			return ret;
		}

		/// <summary>The head of a scalar array, "name[count]:"; the caller appends the values and the separator.</summary>
		public static TdrError.ErrorType printArray(ref TdrVisualBuf buf, int indent, char separator, string name, long count)
		{
			printIndent(ref buf, indent);
			return buf.sprintf("{0}[{1:d}]: ", name, count);
		}

		public static TdrError.ErrorType printString(ref TdrVisualBuf buf, int indent, char separator, string name, byte[] cstr)
		{
			printIndent(ref buf, indent);
			return buf.sprintf("{0}: {1}{2}", name, decode(cstr), separator);
		}

		public static TdrError.ErrorType printString(ref TdrVisualBuf buf, int indent, char separator, string name, int index, byte[] cstr)
		{
			printIndent(ref buf, indent);
			return buf.sprintf("{0}[{1:d}]: {2}{3}", name, index, decode(cstr), separator);
		}

		/// <summary>A datetime field, printed as its stored 64-bit value.</summary>
		public static TdrError.ErrorType printTdrDateTime(ref TdrVisualBuf buf, int indent, char separator, string name, ulong datetime)
		{
			printIndent(ref buf, indent);
			return buf.sprintf("{0}: {1:d}{2}", name, datetime, separator);
		}

		/// <summary>An IPv4 address held in a uint, most significant byte first: "a.b.c.d".</summary>
		public static TdrError.ErrorType printTdrIP(ref TdrVisualBuf buf, int indent, char separator, string name, uint ip)
		{
			printIndent(ref buf, indent);
			return buf.sprintf("{0}: {1:d}.{2:d}.{3:d}.{4:d}{5}", name, (ip >> 24) & 0xFF, (ip >> 16) & 0xFF, (ip >> 8) & 0xFF, ip & 0xFF, separator);
		}

		private static string decode(byte[] cstr)
		{
			if (cstr == null)
			{
				return "";
			}
			return Encoding.UTF8.GetString(cstr, 0, TdrTypeUtil.cstrlen(cstr));
		}
	}
}
