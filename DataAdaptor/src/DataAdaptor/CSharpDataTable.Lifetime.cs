/*
 * The constructor creates the native table; ReleaseDataTable releases it and nulls the pointer, so
 * a later call skips the release.
 */
namespace DataAdaptor
{
	public partial class CSharpDataTable
	{
		public unsafe CSharpDataTable() {
			m_pDataTable = (CDataTable*)Module1.CreateDataTable();
		}

		private unsafe void ReleaseDataTable() {
			if(m_pDataTable != null){
				Module1.Release(m_pDataTable);
			}
			m_pDataTable = null;
		}
	}
}
