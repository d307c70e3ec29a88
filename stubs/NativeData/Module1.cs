// Stand-in for the native component framework's data objects (CUIData, CJsonObject, CDataTable) and the functions DataAdaptor calls on them (Module1).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static unsafe class Module1
{
	// DataAdaptor.DATA_TYPE values
	private const int DT_NULL = 0, DT_OBJECT = 1, DT_FIELD = 2, DT_SET = 3;

	private sealed class UIData
	{
		public readonly SortedDictionary<string, Item> Items = new SortedDictionary<string, Item>(StringComparer.Ordinal);
		public readonly List<Item> Iter = new List<Item>();
		public int IterPos = -1;
	}

	private sealed class Item
	{
		public int Type;
		public string Field;
		public SortedSet<string> Set;
		public UIData Obj;

		public Item Copy()
		{
			return new Item { Type = Type, Field = Field, Set = Set == null ? null : new SortedSet<string>(Set), Obj = Obj == null ? null : CopyOf(Obj) };
		}
	}

	private sealed class Json
	{
		public JToken Token;
	}

	private sealed class Table
	{
		public int Columns;
		public readonly List<object[]> Rows = new List<object[]>();
		public int Refs = 1;
	}

	// a native object is a handle to its managed data; it stays valid until released
	private static void* New(object data)
	{
		return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(data));
	}

	private static T Of<T>(void* p) where T : class
	{
		return p == null ? null : GCHandle.FromIntPtr((IntPtr)p).Target as T;
	}

	public static void* CreateUIData() { return New(new UIData()); }

	public static void* CreateJson() { return New(new Json()); }

	public static void* CreateDataTable() { return New(new Table()); }

	public static void Release(void* p)
	{
		if (p != null) {
			GCHandle.FromIntPtr((IntPtr)p).Free();
		}
	}

	// deleting destructor
	public static void JsonDelete(void* p, uint flags) { Release(p); }

	// frees a marshaled string buffer
	public static void FreeString(void* p)
	{
		if (p != null) {
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}

	#region CUIData
	private static UIData CopyOf(UIData src)
	{
		UIData dst = new UIData();
		foreach (KeyValuePair<string, Item> kv in src.Items) {
			dst.Items[kv.Key] = kv.Value.Copy();
		}
		return dst;
	}

	public static void UIDataSetField(void* p, string sKey, string sValue)
	{
		UIData d = Of<UIData>(p);
		if (d != null) {
			d.Items[sKey] = new Item { Type = DT_FIELD, Field = sValue ?? "" };
		}
	}

	public static void UIDataSetSet(void* p, string sKey, SortedSet<string> set)
	{
		UIData d = Of<UIData>(p);
		if (d != null) {
			d.Items[sKey] = new Item { Type = DT_SET, Set = set == null ? new SortedSet<string>() : new SortedSet<string>(set) };
		}
	}

	// the sub-object is shared, not copied
	public static void UIDataSetObject(void* p, string sKey, void* pObj)
	{
		UIData d = Of<UIData>(p);
		UIData o = Of<UIData>(pObj);
		if (d != null && o != null) {
			d.Items[sKey] = new Item { Type = DT_OBJECT, Obj = o };
		}
	}

	public static string UIDataGetField(void* p, string sKey)
	{
		UIData d = Of<UIData>(p);
		Item item;
		if (d != null && sKey != null && d.Items.TryGetValue(sKey, out item) && item.Type == DT_FIELD) {
			return item.Field;
		}
		return null;
	}

	public static void UIDataDeepCopyFrom(void* pDst, void* pSrc)
	{
		UIData d = Of<UIData>(pDst);
		UIData s = Of<UIData>(pSrc);
		if (d == null || d == s) {
			return;
		}
		d.Items.Clear();
		if (s != null) {
			foreach (KeyValuePair<string, Item> kv in s.Items) {
				d.Items[kv.Key] = kv.Value.Copy();
			}
		}
	}

	// true when the source's items were added
	public static bool UIDataCombine(void* pDst, void* pSrc)
	{
		UIData d = Of<UIData>(pDst);
		UIData s = Of<UIData>(pSrc);
		if (d == null || s == null || d == s) {
			return false;
		}
		foreach (KeyValuePair<string, Item> kv in s.Items) {
			d.Items[kv.Key] = kv.Value.Copy();
		}
		return true;
	}

	public static bool UIDataIterFetchHead(void* p)
	{
		UIData d = Of<UIData>(p);
		if (d == null) {
			return false;
		}
		d.Iter.Clear();
		d.Iter.AddRange(d.Items.Values);
		d.IterPos = 0;
		return d.Iter.Count > 0;
	}

	public static bool UIDataIterFetchNext(void* p)
	{
		UIData d = Of<UIData>(p);
		if (d == null || d.IterPos < 0 || d.IterPos >= d.Iter.Count) {
			return false;
		}
		d.IterPos++;
		return d.IterPos < d.Iter.Count;
	}

	public static int UIDataIterGetDataType(void* p)
	{
		UIData d = Of<UIData>(p);
		if (d == null || d.IterPos < 0 || d.IterPos >= d.Iter.Count) {
			return DT_NULL;
		}
		return d.Iter[d.IterPos].Type;
	}

	public static void UIDataClear(void* p)
	{
		UIData d = Of<UIData>(p);
		if (d != null) {
			d.Items.Clear();
			d.Iter.Clear();
			d.IterPos = -1;
		}
	}

	// text form of a CUIData, as the core logs it
	public static string DumpUIData(void* p)
	{
		UIData d = Of<UIData>(p);
		return d == null ? "null" : Dump(d);
	}

	private static string Dump(UIData d)
	{
		StringBuilder sb = new StringBuilder("{");
		foreach (KeyValuePair<string, Item> kv in d.Items) {
			if (sb.Length > 1) {
				sb.Append(", ");
			}
			sb.Append(kv.Key).Append('=');
			if (kv.Value.Type == DT_FIELD) {
				sb.Append(kv.Value.Field);
			} else if (kv.Value.Type == DT_SET) {
				sb.Append('[').Append(string.Join(",", kv.Value.Set)).Append(']');
			} else if (kv.Value.Type == DT_OBJECT) {
				sb.Append(Dump(kv.Value.Obj));
			}
		}
		return sb.Append('}').ToString();
	}
	#endregion

	#region CJsonObject
	public static bool JsonParse(void* p, string sJson)
	{
		Json j = Of<Json>(p);
		if (j == null || sJson == null) {
			return false;
		}
		try {
			j.Token = JToken.Parse(sJson);
			return true;
		} catch (JsonReaderException) {
			return false;
		}
	}

	private static JToken Child(Json j, string sKey)
	{
		if (j == null) {
			return null;
		}
		if (string.IsNullOrEmpty(sKey)) {
			return j.Token;
		}
		JObject o = j.Token as JObject;
		return o == null ? null : o[sKey];
	}

	public static string JsonGetString(void* p, string sKey, string sDefault)
	{
		JToken t = Child(Of<Json>(p), sKey);
		if (t == null || t.Type == JTokenType.Null) {
			return sDefault;
		}
		if (t.Type == JTokenType.String) {
			return (string)t;
		}
		return t.ToString(Formatting.None);
	}

	public static string[] JsonGetKeys(void* p)
	{
		Json j = Of<Json>(p);
		JObject o = j == null ? null : j.Token as JObject;
		if (o == null) {
			return null;
		}
		List<string> keys = new List<string>();
		foreach (JProperty prop in o.Properties()) {
			keys.Add(prop.Name);
		}
		return keys.ToArray();
	}

	// a new object on the member: it sees and changes the member itself
	public static void* JsonGetMember(void* p, string sKey)
	{
		JToken t = Child(Of<Json>(p), sKey);
		return t == null ? null : New(new Json { Token = t });
	}

	private static void SetToken(void* p, JToken v)
	{
		Json j = Of<Json>(p);
		if (j == null) {
			return;
		}
		if (j.Token != null && j.Token.Parent != null) {
			j.Token.Replace(v);
		}
		j.Token = v;
	}

	public static void JsonAssign(void* pDst, void* pSrc)
	{
		Json s = Of<Json>(pSrc);
		if (s != null && s != Of<Json>(pDst)) {
			SetToken(pDst, s.Token == null ? null : s.Token.DeepClone());
		}
	}

	public static void JsonDeepCopyFrom(void* pDst, void* pSrc) { JsonAssign(pDst, pSrc); }

	public static void JsonSetValue(void* p, double dValue) { SetToken(p, new JValue(dValue)); }

	public static void JsonSetValue(void* p, ulong ui64Value) { SetToken(p, new JValue(ui64Value)); }

	public static void JsonSetValue(void* p, long i64Value) { SetToken(p, new JValue(i64Value)); }

	public static void JsonSetValue(void* p, int iValue) { SetToken(p, new JValue(iValue)); }

	public static void JsonSetValue(void* p, bool bValue) { SetToken(p, new JValue(bValue)); }

	public static bool JsonPushArrayValue(void* p, void* pObj)
	{
		Json j = Of<Json>(p);
		Json o = Of<Json>(pObj);
		if (j == null || o == null || o.Token == null) {
			return false;
		}
		if (!(j.Token is JArray)) {
			if (!JsonIsEmpty(p)) {
				return false;
			}
			SetToken(p, new JArray());
		}
		((JArray)j.Token).Add(o.Token.DeepClone());
		return true;
	}

	public static bool JsonEraseArrayValue(void* p, void* pObj)
	{
		Json j = Of<Json>(p);
		Json o = Of<Json>(pObj);
		JArray a = j == null ? null : j.Token as JArray;
		if (a == null || o == null) {
			return false;
		}
		foreach (JToken item in a) {
			if (JToken.DeepEquals(item, o.Token)) {
				item.Remove();
				return true;
			}
		}
		return false;
	}

	// members of the other object are added or replace this one's
	public static void JsonCombine(void* p, void* pObj)
	{
		Json j = Of<Json>(p);
		Json o = Of<Json>(pObj);
		if (j == null || o == null || !(o.Token is JObject)) {
			return;
		}
		if (JsonIsEmpty(p)) {
			SetToken(p, new JObject());
		}
		JObject dst = j.Token as JObject;
		if (dst != null) {
			dst.Merge(o.Token, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
		}
	}

	public static bool JsonIsEmpty(void* p)
	{
		Json j = Of<Json>(p);
		if (j == null || j.Token == null || j.Token.Type == JTokenType.Null) {
			return true;
		}
		JContainer c = j.Token as JContainer;
		return c != null && !c.HasValues;
	}
	#endregion

	#region CDataTable
	private static object[] NewRow(Table t)
	{
		object[] row = new object[t.Columns];
		for (int i = 0; i < row.Length; i++) {
			row[i] = 0L;
		}
		return row;
	}

	private static object Cell(void* p, int nRow, int nCol)
	{
		Table t = Of<Table>(p);
		if (t == null || nRow < 0 || nRow >= t.Rows.Count || nCol < 0 || nCol >= t.Rows[nRow].Length) {
			return null;
		}
		return t.Rows[nRow][nCol];
	}

	private static object[] CopyRow(Table dst, object[] src)
	{
		object[] row = NewRow(dst);
		Array.Copy(src, row, Math.Min(src.Length, row.Length));
		return row;
	}

	// a new empty row at nRow; past the end it is appended
	public static int TableInsertItem(void* p, int nRow)
	{
		Table t = Of<Table>(p);
		if (t == null) {
			return -1;
		}
		if (nRow < 0 || nRow > t.Rows.Count) {
			nRow = t.Rows.Count;
		}
		t.Rows.Insert(nRow, NewRow(t));
		return nRow;
	}

	// appends a copy of row i of the other table
	public static int TableInsertItem(void* p, void* pSrc, int i)
	{
		Table t = Of<Table>(p);
		Table s = Of<Table>(pSrc);
		if (t == null || s == null || i < 0 || i >= s.Rows.Count) {
			return -1;
		}
		t.Rows.Add(CopyRow(t, s.Rows[i]));
		return t.Rows.Count - 1;
	}

	public static void TableDeleteAllItems(void* p)
	{
		Table t = Of<Table>(p);
		if (t != null) {
			t.Rows.Clear();
		}
	}

	public static int TableDeleteItem(void* p, int nRow)
	{
		Table t = Of<Table>(p);
		if (t == null || nRow < 0 || nRow >= t.Rows.Count) {
			return 0;
		}
		t.Rows.RemoveAt(nRow);
		return 1;
	}

	// empties rows and header
	public static void TableEmpty(void* p)
	{
		Table t = Of<Table>(p);
		if (t != null) {
			t.Rows.Clear();
			t.Columns = 0;
		}
	}

	public static int TableGetRef(void* p)
	{
		Table t = Of<Table>(p);
		return t == null ? 0 : t.Refs;
	}

	public static long TableGetItemInt64(void* p, int nRow, int nCol)
	{
		object v = Cell(p, nRow, nCol);
		return v == null ? 0 : Convert.ToInt64(v, CultureInfo.InvariantCulture);
	}

	public static double TableGetItemDouble(void* p, int nRow, int nCol)
	{
		object v = Cell(p, nRow, nCol);
		return v == null ? 0 : Convert.ToDouble(v, CultureInfo.InvariantCulture);
	}

	public static void TableSetColumnNumber(void* p, int iColumn)
	{
		Table t = Of<Table>(p);
		if (t == null || iColumn < 0) {
			return;
		}
		t.Columns = iColumn;
		for (int i = 0; i < t.Rows.Count; i++) {
			t.Rows[i] = CopyRow(t, t.Rows[i]);
		}
	}

	public static int TableGetColumnNumber(void* p)
	{
		Table t = Of<Table>(p);
		return t == null ? 0 : t.Columns;
	}

	public static int TableGetItemCount(void* p)
	{
		Table t = Of<Table>(p);
		return t == null ? 0 : t.Rows.Count;
	}

	// the first row from nStart whose data id (column 0) is dwDataID
	public static int TableFindItem(void* p, uint dwDataID, int nStart)
	{
		Table t = Of<Table>(p);
		if (t == null) {
			return -1;
		}
		for (int i = Math.Max(nStart, 0); i < t.Rows.Count; i++) {
			if (t.Columns > 0 && TableGetItemInt64(p, i, 0) == dwDataID) {
				return i;
			}
		}
		return -1;
	}

	public static bool TableCopyHeader(void* p, void* pSrc)
	{
		Table s = Of<Table>(pSrc);
		if (Of<Table>(p) == null || s == null) {
			return false;
		}
		TableSetColumnNumber(p, s.Columns);
		return true;
	}

	// appends copies of all rows of the other table
	public static void TableInsertTable(void* p, void* pSrc)
	{
		Table t = Of<Table>(p);
		Table s = Of<Table>(pSrc);
		if (t == null || s == null) {
			return;
		}
		foreach (object[] row in s.Rows.ToArray()) {
			t.Rows.Add(CopyRow(t, row));
		}
	}

	// rows of the other table replace rows with the same data id, the rest are appended
	public static void TableMergeTable(void* p, void* pSrc)
	{
		Table t = Of<Table>(p);
		Table s = Of<Table>(pSrc);
		if (t == null || s == null || t == s) {
			return;
		}
		for (int i = 0; i < s.Rows.Count; i++) {
			int found = s.Columns > 0 ? TableFindItem(p, (uint)TableGetItemInt64(pSrc, i, 0), 0) : -1;
			if (found >= 0) {
				t.Rows[found] = CopyRow(t, s.Rows[i]);
			} else {
				t.Rows.Add(CopyRow(t, s.Rows[i]));
			}
		}
	}
	#endregion
}
