/*
 * Reads a volume's label, serial id, maximum component length, flags, file system name and drive
 * type through native calls and keeps them in fields. The constructor normalizes the root path and
 * calls Refresh, which on success fills all those fields and on failure marks the volume not ready
 * and stores the error message. Properties and ToString only read the stored fields, so values
 * change only on another Refresh.
 */
using System;
using System.IO;
using System.Text;

using Net.Cydalor.CommonUtils.CppCli;

namespace Net.Cydalor.CommonUtils.Win32
{
	/// <summary>
	/// Bit values combine with |; IsVolumeFlag tests them against the raw flags stored by Refresh.
	/// </summary>
	[Flags]
	public enum Win32VolumeFlags : uint
	{ 
		VolumeIsCompressed = 32768u,
		SupportsUnicodeStoredOnDisk = 4u,
		SupportsPersistentACLs = 8u,
		SupportsEncryption = 131072u,
		SupportsFileCompression = 16u,
		SupportsCaseSensitive = 1u,
		SupportsCaseIsPreserved = 2u,
		SuportsVolumeQuotas = 32u,
		SupportsSparseFiles = 64u,
		SupportsReparsePoints = 128u,
		SupportsObjectId = 65536u,
		SupportsNamedStreams = 262144u,
		VolumeIsReadOnly = 524288u,
	}

	public partial class Win32VolumeInformation
	{
		/// <summary>
		/// False after a failed Refresh; then only NotReadyReason changes and the other fields keep
		/// earlier values or defaults.
		/// </summary>
		bool m_fIsReady;
		string m_strNotReadyReason;
		string m_strRootPathName;
		string m_strVolumeName;
		uint m_nVolumeId;
		uint m_nMaximumComponentLength;
		uint m_nVolumeFlags;
		string m_strFileSystemName;
		uint m_nDriveType;

		public Win32VolumeInformation(string mountPoint)
		{
			// Ensures a trailing backslash, e.g. "C:" becomes "C:\", while "D:\mnt\" stays as it
			// is.
			if (!mountPoint.EndsWith("\\"))
				mountPoint += "\\";
			this.m_strRootPathName = mountPoint;
			this.Refresh();
		}

		public bool IsReady
		{
			get
			{
				return m_fIsReady;
			}
		}

		public string NotReadyReason
		{
			get
			{
				return m_strNotReadyReason;
			}
		}

		public string RootPathName
		{
			get
			{
				return m_strRootPathName;
			}
		}

		public string VolumeName
		{
			get
			{
				return m_strVolumeName;
			}
		}

		public uint VolumeId
		{
			get
			{
				return m_nVolumeId;
			}
		}

		public uint MaximumComponentLength
		{
			get
			{
				return m_nMaximumComponentLength;
			}
		}

		public Win32VolumeFlags VolumeFlags
		{
			get
			{
				return (Win32VolumeFlags)m_nVolumeFlags;
			}
		}
		
		public string FileSystemName
		{
			get
			{
				return m_strFileSystemName;
			}
		}
		
		public DriveType DriveType
		{
			get
			{
				// Native codes 1 to 6 map to their own DriveType members; 0 and any other code
				// give Unknown.
				switch (m_nDriveType)
				{
					case 0 /*DRIVE_UNKNOWN*/:
						return DriveType.Unknown;
					case 1 /*DRIVE_NO_ROOT_DIR*/:
						return DriveType.NoRootDirectory;
					case 2 /*DRIVE_REMOVABLE*/:
						return DriveType.Removable;
					case 3 /*DRIVE_FIXED*/:
						return DriveType.Fixed;
					case 4 /*DRIVE_REMOTE*/:
						return DriveType.Network;
					case 5 /*DRIVE_CDROM*/:
						return DriveType.CDRom;
					case 6 /*DRIVE_RAMDISK*/:
						return DriveType.Ram;
					default:
						return DriveType.Unknown;
				}
			}
		}
		
		public bool IsVolumeFlag(Win32VolumeFlags flag)
		{
			// True if any bit of flag is set, so a combined value such as SupportsCaseSensitive |
			// SupportsSparseFiles (65) is true when only one of the two is present.
			return ((m_nVolumeFlags & (uint)flag) != 0);
		}

		public override string ToString()
		{
			StringBuilder tmpBuf = new StringBuilder();
			tmpBuf.Append("[VolumeInfo: ");
			tmpBuf.Append(m_strRootPathName);
			tmpBuf.Append(", ");
			if (m_fIsReady)
			{
				tmpBuf.Append(m_strVolumeName);
				tmpBuf.Append(", VolumeId=");
				tmpBuf.Append("" + this.m_nVolumeId);
				tmpBuf.Append(", Type=");
				tmpBuf.Append(this.DriveType);
				tmpBuf.Append(", MaxComponentLength=");
				tmpBuf.Append("" + this.m_nMaximumComponentLength);
				tmpBuf.Append(", FS=");
				tmpBuf.Append(m_strFileSystemName);
				tmpBuf.Append(", Flags={");
				bool fFirst = true;
				// Appends the name of each defined flag whose bit is set, comma-separated, e.g.
				// "{SupportsCaseSensitive,SupportsCaseIsPreserved}" for a flags value of 3.
				foreach (Win32VolumeFlags flag in Enum.GetValues(typeof(Win32VolumeFlags)))
				{
					if (IsVolumeFlag(flag))
					{
						if (!fFirst)
							tmpBuf.Append(",");
						else
							fFirst = false;
						tmpBuf.Append(flag);
					}
				}
				tmpBuf.Append("}");
			}
			else
			{
				tmpBuf.Append("Not ready: ");
				string s = m_strNotReadyReason;
				// Drops one trailing line break from the error message so the bracketed text ends
				// on the same line.
				if (s.EndsWith(Environment.NewLine))
					s = s.Substring(0, s.Length - Environment.NewLine.Length);
				tmpBuf.Append(s);
			}
			tmpBuf.Append("]");
			return tmpBuf.ToString();
		}

		/// <summary>
		/// Reads the volume's information again; a volume that cannot be read is not ready.
		/// </summary>
		public unsafe void Refresh()
		{
			// Both buffers hold 261 chars, and that same count is passed to the native call as
			// their size.
			char* tmpVolumeName = stackalloc char[261];
			char* tmpFileSystemName = stackalloc char[261];
			uint nVolumeId, nMaximumComponentLength, nVolumeFlags;
			using (ClrString tmpRoot = new ClrString(m_strRootPathName))
			{
				// The out values are written through the addresses of the locals; a zero result
				// means the read failed.
				m_fIsReady = Win32NativeMethod.GetVolumeInformation(tmpRoot.LPCW, tmpVolumeName, 261,
					&nVolumeId, &nMaximumComponentLength, &nVolumeFlags, tmpFileSystemName, 261) != 0;
				if (!m_fIsReady)
				{
					m_strNotReadyReason = Win32NativeMethod.GetLastErrorMsg();
					return;
				}
				// Fields are assigned only after success, so a failed read leaves the previous
				// values whole.
				m_strNotReadyReason = null;
				m_strVolumeName = new ClrString(tmpVolumeName).Str;
				m_strFileSystemName = new ClrString(tmpFileSystemName).Str;
				m_nVolumeId = nVolumeId;
				m_nMaximumComponentLength = nMaximumComponentLength;
				m_nVolumeFlags = nVolumeFlags;
				// Uses the same root pointer while tmpRoot is alive; its unmanaged copy is freed
				// when the using block disposes it.
				m_nDriveType = Win32NativeMethod.GetDriveType(tmpRoot.LPCW);
			}
		}

		/// <summary>
		/// Same mapping as the DriveType property.
		/// </summary>
		private DriveType getDriveType()
		{
			switch (m_nDriveType)
			{
				case 0 /*DRIVE_UNKNOWN*/:
					return DriveType.Unknown;
				case 1 /*DRIVE_NO_ROOT_DIR*/:
					return DriveType.NoRootDirectory;
				case 2 /*DRIVE_REMOVABLE*/:
					return DriveType.Removable;
				case 3 /*DRIVE_FIXED*/:
					return DriveType.Fixed;
				case 4 /*DRIVE_REMOTE*/:
					return DriveType.Network;
				case 5 /*DRIVE_CDROM*/:
					return DriveType.CDRom;
				case 6 /*DRIVE_RAMDISK*/:
					return DriveType.Ram;
				default:
					return DriveType.Unknown;
			}
		}
	}
}
