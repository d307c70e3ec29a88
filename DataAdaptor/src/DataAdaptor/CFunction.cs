/*
 * Declares part of a class whose only shown member is an empty constructor.
 */
namespace DataAdaptor
{
	public partial class CFunction
	{
		public CFunction()
		{
		}
	}
}
