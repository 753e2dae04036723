using System;
using System.Runtime.InteropServices;

namespace Net.Cydalor.CommonUtils.Win32
{
	/// <summary>
	/// The Win32 calls (kernel32, mpr) that the utilities make.
	/// </summary>
	internal static unsafe class Win32NativeMethod
	{
		[DllImport("kernel32.dll", EntryPoint = "GetVolumePathNameW", SetLastError = true)]
		public static extern int GetVolumePathName(char* fileName, char* volumePathName, uint bufferLength);

		[DllImport("kernel32.dll", EntryPoint = "GetFullPathNameW", SetLastError = true)]
		private static extern uint GetFullPathName(char* fileName, uint bufferLength, char* buffer, char** filePart);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern char* LocalFree(char* mem);

		[DllImport("kernel32.dll")]
		private static extern uint GetLastError();

		[DllImport("kernel32.dll", EntryPoint = "FormatMessageW", SetLastError = true)]
		private static extern uint FormatMessage(uint flags, void* source, uint messageId, uint languageId, char* buffer, uint size, void* arguments);

		[DllImport("kernel32.dll", EntryPoint = "GetVolumeInformationW", SetLastError = true)]
		public static extern int GetVolumeInformation(char* rootPathName, char* volumeNameBuffer, uint volumeNameSize, uint* volumeSerialNumber, uint* maximumComponentLength, uint* fileSystemFlags, char* fileSystemNameBuffer, uint fileSystemNameSize);

		[DllImport("kernel32.dll", EntryPoint = "GetDriveTypeW", SetLastError = true)]
		public static extern uint GetDriveType(char* rootPathName);

		[DllImport("mpr.dll", EntryPoint = "WNetGetUniversalNameW", SetLastError = true)]
		public static extern uint WNetGetUniversalName(char* localPath, uint infoLevel, void* buffer, uint* bufferSize);

		/// <summary>
		/// Sizing call: the buffer size in chars that the volume path of fileName needs, 0 on failure.
		/// The full path's size serves, plus one for the backslash that ends a volume path.
		/// </summary>
		public static uint GetVolumePathName(char* fileName, char* volumePathName, uint bufferLength, out uint requiredLength)
		{
			uint nFullPathLength = GetFullPathName(fileName, 0, null, null);
			requiredLength = nFullPathLength == 0 ? 0 : nFullPathLength + 1;
			return requiredLength;
		}

		/// <summary>
		/// The message text of the thread's last Win32 error.
		/// </summary>
		public static string GetLastErrorMsg()
		{
			uint nError = GetLastError();
			char* pMessage = null;
			// FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM
			if (FormatMessage(0x1100u, null, nError, 0, (char*)&pMessage, 0, null) == 0)
				return "Win32 error " + nError;
			try
			{
				return new String(pMessage);
			}
			finally
			{
				LocalFree(pMessage);
			}
		}
	}
}
