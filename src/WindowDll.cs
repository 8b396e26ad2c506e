/*
 * Exposes the Windows common dialog GetOpenFileName through P/Invoke, with GetOpenFileName1
 * forwarding the same OpenFileName structure to it.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class WindowDll  {
	[DllImport("Comdlg32.dll", SetLastError = true, ThrowOnUnmappableChar = true, CharSet = CharSet.Auto)]
	public static extern bool GetOpenFileName([In, Out] OpenFileName ofn);

	public static bool GetOpenFileName1([In, Out] OpenFileName ofn)
	{
		return GetOpenFileName(ofn);	  
	}
}
