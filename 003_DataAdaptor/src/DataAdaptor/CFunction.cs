namespace DataAdaptor
{
	public class CFunction
	{
		public CFunction()
		{
		}
	}
}
