/*
 * Resolves a path to the mount point of the volume that holds it, by asking for the needed buffer
 * size first and then filling an unmanaged buffer with the result, and wraps that mount point in
 * volume information.
 */
using System;
using System.Runtime.InteropServices;

using Net.Cydalor.CommonUtils.CppCli;

namespace Net.Cydalor.CommonUtils.Win32
{
	public static class Win32IoUtils
	{
		unsafe public static string GetVolumePathNameFor(string path)
		{
			using (ClrString tmpPath = new ClrString(path))
			{
				ClrString tmpResult;

				// Receives the out value of the size query; it is never read.
				uint nDummy;
				// Query for required buffer-size
				uint nBufferSize = Win32NativeMethod.GetVolumePathName(tmpPath.LPCW, null, 0, out nDummy);
				// Check for error
				if (nBufferSize == 0)
				{
					throw new System.IO.IOException(Win32NativeMethod.GetLastErrorMsg());
				}
				uint nAllocSize;
				// Doubled because each char in the buffer takes two bytes, e.g. 4 chars give 8
				// bytes; above 0x7fffffff the doubling would overflow a uint, so the byte count is
				// clamped to 0xffffffff.
				if (nBufferSize <= 0x7fffffffu)
					nAllocSize = nBufferSize << 1;
				else
					nAllocSize = (0xffffffffu);
				char* tmpBufferForResult = (char*) Marshal.AllocHGlobal(new IntPtr(nAllocSize));
				// Request the actual path
				if (Win32NativeMethod.GetVolumePathName(tmpPath.LPCW, tmpBufferForResult, nBufferSize) == 0)
				{
					Win32NativeMethod.LocalFree(tmpBufferForResult);
					throw new System.IO.IOException(Win32NativeMethod.GetLastErrorMsg());
				}
				tmpResult = new ClrString(tmpBufferForResult);
				// The managed copy is made before the buffer is freed.
				Marshal.FreeHGlobal(new IntPtr(tmpBufferForResult));
				try
				{
					return tmpResult.Str;
				}
				finally
				{
					tmpResult.Dispose();
				}
			}
		}

		public static Win32VolumeInformation GetVolumeInfoForPath(string path)
		{
			string tmpMountPoint = GetVolumePathNameFor(path);
			return new Win32VolumeInformation(tmpMountPoint);
		}
	}
}
