/*
 * Wraps a native UI data object. The parameterless constructor creates and owns one, while the
 * pointer constructor borrows an existing one. Setters store strings, invariant-culture numbers,
 * string sets or another wrapper's object under a key. GetDataString turns a missing value into
 * "". ReleaseUIData releases only an owned object, but it clears the pointer in both cases.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DataAdaptor
{
	public partial class CSharpUIData
	{
		private bool m_bOwner;

		public unsafe CSharpUIData() {
			m_pUiData = (CUIData*)Module1.CreateUIData();
			m_bOwner = true;
		}

		public unsafe CSharpUIData(void* pUiData) {
			m_pUiData = (CUIData*)pUiData;
			m_bOwner = false;
		}

		public unsafe void SetData(string sKey, string sValue) {
			if(m_pUiData != null){
				Module1.UIDataSetField(m_pUiData, sKey, sValue);
			}
			GC.KeepAlive(this);
		}

		public unsafe void SetData(string sKey, int iValue) {
			// Invariant culture fixes the minus sign, so -5 is always stored as "-5", whatever the
			// thread's locale.
			SetData(sKey, iValue.ToString(CultureInfo.InvariantCulture));
		}

		public unsafe void SetData(string sKey, SortedSet<string> setValue) {
			if(m_pUiData != null){
				Module1.UIDataSetSet(m_pUiData, sKey, setValue);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Does nothing if either wrapper has no native object; the other object is linked, not
		/// copied.
		/// </summary>
		public unsafe void SetDataShared(string sKey, ref CSharpUIData data) {
			if(m_pUiData != null && data != null && data.m_pUiData != null){
				Module1.UIDataSetObject(m_pUiData, sKey, data.m_pUiData);
			}
			GC.KeepAlive(this);
		}

		public unsafe string GetDataString(string sKey) {
			string result = null;
			if(m_pUiData != null){
				result = Module1.UIDataGetField(m_pUiData, sKey);
			}
			GC.KeepAlive(this);
			return result ?? "";
		}

		private unsafe void ReleaseUIData() {
			if(m_pUiData != null && m_bOwner){
				Module1.Release(m_pUiData);
			}
			m_pUiData = null;
		}
	}
}
