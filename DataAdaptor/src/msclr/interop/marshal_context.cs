/*
 * Holds unmanaged string buffers for native calls and frees them on disposal. UnicodeStringHandle
 * and BstrHandle allocate a UTF-16 or BSTR copy of a managed string and write its address through
 * the caller's pointer, while AnsiStringHandle frees its buffer through Module1.FreeString.
 * marshal_context keeps a list of such objects and disposes each disposable one when it is itself
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;

		public context_node_base()
		{
		}
	}

	internal class AnsiStringHandle : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		private void Destroy()
		{
			FreeBuffer();
		}

		private unsafe void FreeBuffer()
		{
			Module1.FreeString((void*)_ptr);
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				Destroy();
			} else {
				FreeBuffer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal class UnicodeStringHandle : context_node_base, IDisposable
	{
		private IntPtr _ip;

		/// <summary>
		/// The buffer address is written through toObject, so the caller's pointer stays valid only
		/// until this handle is disposed.
		/// </summary>
		public unsafe UnicodeStringHandle(char** toObject, string fromObject)
		{
			_ip = Marshal.StringToHGlobalUni(fromObject);
			*toObject = (char*)_ip.ToPointer();
		}

		private void Destroy()
		{
			FreeBuffer();
		}

		private void FreeBuffer()
		{
			// StringToHGlobalUni returns zero for a null string, in which case there is nothing to
			// free.
			if (_ip != IntPtr.Zero) {
				Marshal.FreeHGlobal(_ip);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Both branches end in FreeBuffer, so the buffer is released whether or not disposing
			// is true.
			if (disposing) {
				Destroy();
			} else {
				FreeBuffer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		private void CleanUp()
		{
			foreach (object node in _clean_up_list) {
				IDisposable disposable = node as IDisposable;
				// Entries that are not IDisposable are skipped.
				if (disposable != null) {
					disposable.Dispose();
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				CleanUp();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal class BstrHandle : context_node_base, IDisposable
	{
		private IntPtr _ip;

		public unsafe BstrHandle(char** toObject, string from)
		{
			_ip = Marshal.StringToBSTR(from);
			*toObject = (char*)_ip.ToPointer();
		}

		private void Destroy()
		{
			FreeBuffer();
		}

		private void FreeBuffer()
		{
			if (_ip != IntPtr.Zero) {
				Marshal.FreeBSTR(_ip);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				Destroy();
			} else {
				FreeBuffer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
