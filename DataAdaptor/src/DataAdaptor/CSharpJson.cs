/*
 * Wraps a pointer to a native JSON object and forwards assignment, deep copy, value setting, array
 * editing, combining and emptiness checks to Module1. Each method tests the pointer first and
 * skips the native call when it is null; IsEmpty then reports true and the array methods report
 * false. ReleaseJson deletes the native object and clears the pointer, and Dispose(true) runs it.
 */
using System;
using System.Runtime.CompilerServices;

namespace DataAdaptor
{
	public partial class CSharpJson : IDisposable
	{
		private unsafe CJsonObject* m_pJson;

		/// <summary>
		/// Marked SpecialName so it acts as the assignment operator; it overwrites this object's
		/// native content from inobj only when both pointers are set, and it always returns this,
		/// which allows chained assignment.
		/// </summary>
		[SpecialName]
		public unsafe CSharpJson op_Assign(CSharpJson inobj) {
			if(m_pJson != null && inobj.m_pJson != null){
				Module1.JsonAssign(m_pJson, inobj.m_pJson);
			}
			GC.KeepAlive(this);
			CSharpJson result = this;
			return result;
		}

		public unsafe void DeepCopyFrom(CSharpJson srcObj) {
			if(m_pJson != null && srcObj.m_pJson != null){
				Module1.JsonDeepCopyFrom(m_pJson, srcObj.m_pJson);
			}
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseJson()
		{
			if (m_pJson != null) { Module1.JsonDelete(m_pJson, 1u); }
			// Clearing the pointer makes a later ReleaseJson skip deletion and turns every other
			// method into its null-pointer fallback.
			m_pJson = null;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The SetValue overloads reach the native overload of the same argument type through C#
		/// overload resolution; a call such as SetValue(5) picks the int version.
		/// </summary>
		public unsafe void SetValue(double dValue) {
			if(m_pJson != null){
				Module1.JsonSetValue(m_pJson, dValue);
			}
			GC.KeepAlive(this);
		}

		public unsafe void SetValue(ulong ui64Value) {
			if(m_pJson != null){
				Module1.JsonSetValue(m_pJson, ui64Value);
			}
			GC.KeepAlive(this);
		}

		public unsafe void SetValue(long i64Value) {
			if(m_pJson != null){
				Module1.JsonSetValue(m_pJson, i64Value);
			}
			GC.KeepAlive(this);
		}

		public unsafe void SetValue(int iValue) {
			if(m_pJson != null){
				Module1.JsonSetValue(m_pJson, iValue);
			}
			GC.KeepAlive(this);
		}

		public unsafe void SetValue(bool bValue) {
			if(m_pJson != null){
				Module1.JsonSetValue(m_pJson, bValue);
			}
			GC.KeepAlive(this);
		}

		public unsafe bool PushArrayValue(CSharpJson pObject) {
			bool result;
			if(m_pJson != null){
				result = Module1.JsonPushArrayValue(m_pJson, pObject.m_pJson);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = false;
			}
			return result;
		}

		public unsafe bool EraseArrayValue(CSharpJson pObject) {
			bool result;
			if(m_pJson != null){
				result = Module1.JsonEraseArrayValue(m_pJson, pObject.m_pJson);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = false;
			}
			return result;
		}

		public unsafe void CombineTwoJson(CSharpJson @object) {
			if(m_pJson != null){
				Module1.JsonCombine(m_pJson, @object.m_pJson);
			}
		}

		public unsafe bool IsEmpty() {
			bool result;
			if(m_pJson != null){
				result = Module1.JsonIsEmpty(m_pJson);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = true;
			}
			return result;
		}

		public unsafe CJsonObject* GetJson() {
			CJsonObject* result;
			result = m_pJson;
			return result;
		}

		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				ReleaseJson();
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
