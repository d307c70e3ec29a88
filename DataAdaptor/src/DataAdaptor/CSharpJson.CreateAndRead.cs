/*
 * Wraps a native JSON object made by Module1. The public constructors create a fresh object, and
 * the string constructor also parses into it. Parse, GetValue and GetAllJsonObject check the
 * pointer for null and end with GC.KeepAlive(this), so the wrapper stays alive until native work
 * on its pointer is done.
 */
using System;
using System.Collections.Generic;

namespace DataAdaptor
{
	public partial class CSharpJson
	{
		public unsafe CSharpJson() {
			m_pJson = (CJsonObject*)Module1.CreateJson();
		}

		public unsafe CSharpJson(string sJson) : this() {
			Parse(sJson);
		}

		/// <summary>
		/// Adopts a member pointer handed out by GetAllJsonObject instead of creating a new native
		/// object.
		/// </summary>
		private unsafe CSharpJson(CJsonObject* pJson) {
			m_pJson = pJson;
		}

		public unsafe bool Parse(string sJson) {
			bool result = false;
			if(m_pJson != null){
				result = Module1.JsonParse(m_pJson, sJson);
			}
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetValue(string sKey, string sDefault) {
			string result = sDefault;
			if(m_pJson != null){
				result = Module1.JsonGetString(m_pJson, sKey, sDefault);
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Returns false and leaves mapObject untouched when there is no native object or no key
		/// list; otherwise a key already in the map is overwritten.
		/// </summary>
		public unsafe bool GetAllJsonObject(ref Dictionary<string, CSharpJson> mapObject) {
			string[] keys = m_pJson != null ? Module1.JsonGetKeys(m_pJson) : null;
			if(keys == null){
				GC.KeepAlive(this);
				return false;
			}
			foreach(string key in keys){
				mapObject[key] = new CSharpJson((CJsonObject*)Module1.JsonGetMember(m_pJson, key));
			}
			GC.KeepAlive(this);
			return true;
		}
	}
}
