/*
 * Type codes that Iter_GetDataType returns; DT_NULL also means no native data.
 */
namespace DataAdaptor
{
	public enum DATA_TYPE
	{
		DT_NULL = 0,
		DT_OBJECT = 1,
		DT_FIELD = 2,
		DT_SET = 3,
		DT_LIST = 4,
		DT_TABLE = 5,
		DT_JSON = 6,
	}
}
