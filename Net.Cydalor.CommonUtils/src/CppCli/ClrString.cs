using System;
using System.Runtime.InteropServices;

namespace Net.Cydalor.CommonUtils.CppCli
{
	/// <summary>
	/// Allocate an unmanaged copy of a string.
	/// Convert an unmanaged string into a managed string.
	/// Free an unmanaged pointer.
	/// </summary>
	public class ClrString : IDisposable
	{
		private string m_ms;
		private unsafe char* m_ptr;

		/// <summary>
		/// Wraps exactly nCount UTF-16 chars from str; the buffer need not be null-terminated and
		/// stays owned by the caller.
		/// </summary>
		public unsafe ClrString(char* str, int nCount)
		{
			m_ms = Marshal.PtrToStringUni(new IntPtr(str), nCount);
		}

		/// <summary>
		/// Counts chars up to the first zero char and copies that many; str must be
		/// null-terminated.
		/// </summary>
		public unsafe ClrString(char* str)
		{
			char* p;
			int nLen = 0;

			p = str;
			while (*p != 0) { p++; nLen++; }

			m_ms = Marshal.PtrToStringUni(new IntPtr(str), nLen);
		}

		public ClrString(string str)
		{
			m_ms = str;
		}

		/// <summary>
		/// Finalizer path: frees only the native buffer and touches no other managed object.
		/// </summary>
		~ClrString()
		{
			this.Dispose(false);
		}

		private unsafe void DestroyInternal()
		{
			if (m_ptr != null)
			{
				Marshal.FreeHGlobal(new IntPtr(m_ptr));
				m_ptr = null;
			}

			// Remove ourselves from the GCs finalize queue
			GC.SuppressFinalize(this);
		}

		private unsafe void DisposeInternal()
		{
			if (m_ptr != null)
			{
				Marshal.FreeHGlobal(new IntPtr(m_ptr));
				m_ptr = null;
			}
		}

		public string Str
		{
			get
			{
				return m_ms;
			}
		}

		/// <summary>
		/// Obtain an unmanged copy of the string as a constant wchar_t*
		/// </summary>
		public unsafe char* LPCW
		{
			get
			{
				// The native copy is made on first use and cached, so every later call returns the
				// same pointer until Dispose frees it.
				if (m_ptr == null)
				{
					// get the pointer back
					IntPtr ptr = Marshal.StringToHGlobalUni(m_ms);
					unsafe
					{
						m_ptr = (char*) ptr;
					}
				}
				return (char*) m_ptr;
			}
		}
		public unsafe char* LPCT
		{
			get
			{
				if (m_ptr == null)
				{
					// get the pointer back
					IntPtr ptr = Marshal.StringToHGlobalUni(m_ms);
					unsafe
					{
						m_ptr = (char*) ptr;
					}
				}
				return (char*) m_ptr;
			}
		}

		private unsafe char* lpct()
		{
			if (m_ptr == null)
			{
				// get the pointer back
				IntPtr ptr = Marshal.StringToHGlobalUni(m_ms);
				unsafe
				{
					m_ptr = (char*) ptr;
				}
			}
			return (char *)m_ptr;
		}

		private unsafe char* lpcw()
		{
			if (m_ptr == null)
			{
				// get the pointer back
				IntPtr ptr = Marshal.StringToHGlobalUni(m_ms);
				unsafe
				{
					m_ptr = (char*) ptr;
				}
			}
			return (char *)m_ptr;
		}

		/// <summary>
		/// Both branches free m_ptr once and null it, so repeated Dispose calls do nothing further.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (m_ptr != null)
				{
					IntPtr tmpPtr = new IntPtr(m_ptr);
					Marshal.FreeHGlobal(tmpPtr);
					m_ptr = null;
				}
				GC.SuppressFinalize(this);
				return;
			}
			this.DisposeInternal();
		}

		#region IDisposable メンバ

		/// <summary>
		/// Callers holding a pointer from LPCW or LPCT must stop using it after this call.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
