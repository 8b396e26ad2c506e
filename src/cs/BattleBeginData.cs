/*
 * Holds one payload per battle mode and routes each operation to the payload picked by a numeric
 * selector, so it acts as a tagged union whose tag is stored by the caller. select maps selectors
 * 1, 6, 7 and 8 to the four mode objects. It creates each one on first request and reuses it after
 * that, so repeated reads fill the same instance. construct, pack, unpack, load and visualize all
 * call select and forward to the chosen object's method of the same name. For any other selector
 * they write or read nothing and report no error.
 */
using System;
namespace cs
{

	public class BattleBeginData
	{
       /// <summary>
       /// BASEVERSION and CURRVERSION are both 1, so every cut version handled here ends up clamped
       /// to 1.
       /// </summary>
       public static readonly uint BASEVERSION = 1;

       public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Only the field that matches a selector passed to select is ever allocated; the others
		/// stay null until some call selects them.
		/// </summary>
		public NormalModeBeginData stNormalMode = null;
		public EndlessModeBeginData stEndlessMode = null;
		public OneVsNModeBeginData stOneVsNMode = null;
		public FortModeBeginData stFortMode = null;

		


		/// <summary>
		/// Creates the chosen mode object when its field is null and keeps it in that field. For
		/// example, selector 6 returns stEndlessMode and allocates it the first time. A selector
		/// outside 1, 6, 7 and 8 gets null.
		/// </summary>
		public tsf4g_csharp_interface select(Int64 selector) 
		{
			switch( selector ) 
			{
				case 1: 
					if (null == stNormalMode)
					{
						stNormalMode = new NormalModeBeginData();
					}
					return stNormalMode; 
				case 6: 
					if (null == stEndlessMode)
					{
						stEndlessMode = new EndlessModeBeginData();
					}
					return stEndlessMode; 
				case 7: 
					if (null == stOneVsNMode)
					{
						stOneVsNMode = new OneVsNModeBeginData();
					}
					return stOneVsNMode; 
				case 8: 
					if (null == stFortMode)
					{
						stFortMode = new FortModeBeginData();
					}
					return stFortMode; 
			}
			// Callers treat a null result as an empty member and return TDR_NO_ERROR without
			// touching the buffer.
			return null;
		}

		/// <summary>
		/// The call to select allocates the chosen mode object as a side effect before that
		/// object's construct runs.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct(Int64 selector)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface inter = select(selector);
			if (null != inter)
			{
				return inter.construct();
			}

			return terr_;
		}


		
		/// <summary>
		/// Rejects an empty array, or a size larger than the array, before wrapping it. buffer and
		/// usedSize are replaced only when packing succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector,ref byte[] buffer , int size, ref int usedSize, uint cutVer) 
		{

			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);

			tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(selector,ref destBuf,cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}



		public tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,uint cutVer) 
		{
			// A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION. For example, cutVer 5
			// becomes 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
			}
	
			tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface inter = select(selector);
			if (null != inter)
			{
				// The clamped version is passed down, not the caller's original value.
				return inter.pack(ref destBuf,cutVer);
			}


			return terr_;

		}

		/// <summary>
		/// usedSize is taken from the read buffer whether or not unpacking succeeded.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector,ref byte[] buffer , int size, ref int usedSize, uint cutVer) 
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) 
		{

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
			}
	
			tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface inter = select(selector);
			if (null != inter)
			{
				return inter.unpack(ref srcBuf,cutVer);
			}



			return terr_;
		}


		public tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref byte[] buffer , int size, ref int usedSize, uint cutVer) 
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = load( selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		/// <summary>
		/// Differs from unpack only in calling disableEndian on the source buffer first. That call
		/// happens before the version check, so the buffer is switched even when the call then
		/// fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) 
		{
			srcBuf.disableEndian();

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
			}
	
			tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface inter = select(selector);
			if (null != inter)
			{
				return inter.load(ref srcBuf, cutVer);
			}



			return terr_;
		}


		/// <summary>
		/// Renders into a fresh visual buffer and copies its text into buffer even when rendering
		/// returned an error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator)
		{
			
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

			tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(selector, ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();

			return ret;
		}

		
		/// <summary>
		/// An unknown selector prints nothing and reports success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface inter = select(selector);
			if (null != inter)
			{
				return inter.visualize(ref destBuf, indent, separator);
			}
			return terr_;
		}
	}
}
