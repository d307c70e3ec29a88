/*
 * Wraps a pointer to a native data table and forwards each row, column, lookup and merge operation
 * to the matching Module1 function. Every forwarding method first checks that the pointer is
 * non-null. When it is null, the native call is skipped and a fixed result is returned: -1 for
 * inserts and FindItem, 0 for counts, reads and DeleteItem, and false for CopyHeader.
 * Dispose(true) hands release to ReleaseDataTable.
 */
using System;

namespace DataAdaptor
{
	public partial class CSharpDataTable : IDisposable {
		/// <summary>
		/// Native table this wrapper works on; null means none is attached, and every method then
		/// falls back to its default result.
		/// </summary>
		private unsafe CDataTable* m_pDataTable;

		public unsafe int InsertItem(CSharpDataTable data, int i) {
			int result;
			if(m_pDataTable != null){
				result = Module1.TableInsertItem(m_pDataTable, data.m_pDataTable, i);
				// GC.KeepAlive after the call keeps this wrapper reachable until the native call
				// has returned, so it cannot be collected while its pointer is in use.
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				// With no table the insert reports -1 rather than a row position.
				result = -1;
			}
			return result;
		}

		public unsafe int InsertItem(int nRow) {
			int result;
			if(m_pDataTable != null){
				result = Module1.TableInsertItem(m_pDataTable, nRow);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = -1;
			}
			return result;
		}

		public unsafe void DeleteAllItems() {
			if(m_pDataTable != null){
				Module1.TableDeleteAllItems(m_pDataTable);
			}
			GC.KeepAlive(this);
		}

		public unsafe int DeleteItem(int nRow) {
			int result;
			if(m_pDataTable != null){
				result = Module1.TableDeleteItem(m_pDataTable, nRow);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				// Unlike the inserts, a missing table makes DeleteItem return 0.
				result = 0;
			}
			return result;
		}

		public unsafe void Empty() {
			if(m_pDataTable != null){
				Module1.TableEmpty(m_pDataTable);
			}
		}

		public unsafe int PF_GetRef() {
			int result;
			if(m_pDataTable != null){
				result = Module1.TableGetRef(m_pDataTable);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = 0;
			}
			return result;
		}

		public unsafe long GetItemInt64(int nRow, int nCol) {
			long result;
			if(m_pDataTable != null){
				result = Module1.TableGetItemInt64(m_pDataTable, nRow, nCol);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = 0;
			}
			return result;
		}

		public unsafe double GetItemDouble(int nRow, int nCol) {
			double result;
			if(m_pDataTable != null){
				result = Module1.TableGetItemDouble(m_pDataTable, nRow, nCol);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = 0;
			}
			return result;
		}

		public unsafe void SetColumnNumber(int iColumn) {
			if(m_pDataTable != null){
				Module1.TableSetColumnNumber(m_pDataTable, iColumn);
			}
			GC.KeepAlive(this);
		}

		public unsafe int GetColumnNumber() {
			int result;
			if(m_pDataTable != null){
				result = Module1.TableGetColumnNumber(m_pDataTable);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = 0;
			}
			return result;
		}

		public unsafe int GetItemCount() {
			int result;
			if(m_pDataTable != null){
				result = Module1.TableGetItemCount(m_pDataTable);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = 0;
			}
			return result;
		}

		public unsafe int FindItem(uint dwDataID, int nStart) {
			int result;
			if(m_pDataTable != null){
				result = Module1.TableFindItem(m_pDataTable, dwDataID, nStart);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				// A missing table yields -1, as for the inserts.
				result = -1;
			}
			return result;
		}

		public unsafe bool CopyHeader(CSharpDataTable data) {
			bool result;
			// Both wrappers must hold a table; if either is null, nothing is copied and false is
			// returned.
			if(m_pDataTable != null && data.m_pDataTable != null){
				result = Module1.TableCopyHeader(m_pDataTable, data.m_pDataTable);
				GC.KeepAlive(this);
			} else {
				GC.KeepAlive(this);
				result = false;
			}
			return result;
		}

		public unsafe void InsertTable(CSharpDataTable data) {
			// Nothing is inserted unless both this wrapper and data hold a native table.
			if(m_pDataTable != null && data.m_pDataTable != null){
				Module1.TableInsertTable(m_pDataTable, data.m_pDataTable);
			}
			GC.KeepAlive(this);
		}

		public unsafe void MergeTable(CSharpDataTable data) {
			if(m_pDataTable != null && data.m_pDataTable != null){
				Module1.TableMergeTable(m_pDataTable, data.m_pDataTable);
			}
			GC.KeepAlive(this);
		}

		public unsafe CDataTable* GetDataTable() {
			CDataTable* result;
			if(m_pDataTable != null){
				// Both branches yield the current field value, so the result is null exactly when
				// no table is attached.
				result = m_pDataTable;
			} else {
				result = null;
			}
			return result;
		}

		protected virtual void Dispose(bool disposing) {
			// Release happens only on the explicit Dispose path; with disposing false this method
			// does nothing.
			if (disposing) {
				ReleaseDataTable();
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
