/*
 * Wraps a pointer to native UI data and forwards copying, combining, clearing and iteration to
 * Module1. The iteration methods pass only the pointer, so the cursor they move is held in the
 * native object and shared by Iter_FetchHead, Iter_FetchNext and Iter_GetDataType. With a null
 * pointer each call is skipped and returns false or DT_NULL.
 */
using System;

namespace DataAdaptor
{
	public partial class CSharpUIData : IDisposable {
		private unsafe CUIData* m_pUiData;

		public unsafe void DeepCopyFrom(CSharpUIData srcObj) {
			if(m_pUiData != null){
				Module1.UIDataDeepCopyFrom(m_pUiData, srcObj.m_pUiData);
			}
			GC.KeepAlive(this);
		}

		public unsafe bool CombineData(CSharpUIData Obj) {
			bool result = false;
			if(m_pUiData != null){
				result = Module1.UIDataCombine(m_pUiData, Obj.m_pUiData);
			}
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void* GetUiData() {
			void* result;
			result = m_pUiData;
			return result;
		}

		public unsafe bool Iter_FetchHead() {
			bool result;
			if(m_pUiData != null){
				result = Module1.UIDataIterFetchHead(m_pUiData);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = false;
			}
			return result;
		}

		public unsafe bool Iter_FetchNext() {
			bool result;
			if(m_pUiData != null){
				result = Module1.UIDataIterFetchNext(m_pUiData);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = false;
			}
			return result;
		}

		public unsafe DATA_TYPE Iter_GetDataType() {
			DATA_TYPE result;
			if(m_pUiData != null){
				// The native type code is cast straight to DATA_TYPE, so a code outside the enum
				// passes through unchanged.
				result = (DATA_TYPE)Module1.UIDataIterGetDataType(m_pUiData);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = DATA_TYPE.DT_NULL;
			}
			return result;
		}

		public unsafe void clear() {
			if(m_pUiData != null){
				Module1.UIDataClear(m_pUiData);
			}
			GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				ReleaseUIData();
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
