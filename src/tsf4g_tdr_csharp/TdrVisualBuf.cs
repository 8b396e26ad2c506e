using System;
using System.Globalization;
using System.Text;

namespace tsf4g_tdr_csharp
{
	/// <summary>Text that visualize builds up, one formatted piece at a time.</summary>
	public class TdrVisualBuf
	{
		private StringBuilder visualBuf = new StringBuilder();

		public string getVisualBuf()
		{
			return visualBuf.ToString();
		}

		/// <summary>
		/// Appends string.Format(format, args). A format item that does not fit its value (a "d" given a
		/// float) prints the value as it is.
		/// </summary>
		public TdrError.ErrorType sprintf(string format, params object[] args)
		{
			if (format == null)
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			try
			{
				visualBuf.AppendFormat(CultureInfo.InvariantCulture, format, args);
			}
			catch (FormatException)
			{
				foreach (object arg in args)
				{
					visualBuf.Append(Convert.ToString(arg, CultureInfo.InvariantCulture));
				}
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
	}
}
