using System;
using System.IO;
using System.Runtime.InteropServices;

using Net.Cydalor.CommonUtils.CppCli;

namespace Net.Cydalor.CommonUtils.Win32
{
	public static partial class Win32NetUtils
	{
		/// <summary>
		/// Retrieves net share info for the name of a file in a share; a local name is first turned
		/// into its UNC name.
		/// </summary>
		/// <param name="fileName">UNC name, or local name of a file on a mapped share</param>
		public static unsafe NetShareInfo GetNetShareInfoForFileName(string fileName)
		{
			if (fileName.StartsWith("\\\\"))
				return ParseNetShareInfoFromString(fileName);

			// UNIVERSAL_NAME_INFO: a pointer to the UNC name, which follows it in the buffer.
			uint nSize = 1024;
			IntPtr tmpBuffer = Marshal.AllocHGlobal((int)nSize);
			try
			{
				using (ClrString tmpPath = new ClrString(fileName))
				{
					uint nResult = Win32NativeMethod.WNetGetUniversalName(tmpPath.LPCW, 1 /*UNIVERSAL_NAME_INFO_LEVEL*/, (void*)tmpBuffer, &nSize);
					if (nResult == 234 /*ERROR_MORE_DATA*/)
					{
						tmpBuffer = Marshal.ReAllocHGlobal(tmpBuffer, new IntPtr(nSize));
						nResult = Win32NativeMethod.WNetGetUniversalName(tmpPath.LPCW, 1, (void*)tmpBuffer, &nSize);
					}
					if (nResult != 0)
						throw new IOException(Win32NativeMethod.GetLastErrorMsg());
				}
				return ParseNetShareInfoFromString(Marshal.PtrToStringUni(Marshal.ReadIntPtr(tmpBuffer)));
			}
			finally
			{
				Marshal.FreeHGlobal(tmpBuffer);
			}
		}
	}
}
