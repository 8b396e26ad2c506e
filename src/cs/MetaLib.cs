namespace cs
{
	/// <summary>
	/// Identifies the protocol library these records belong to; the getters return fixed values.
	/// </summary>
	public class MetaLib
	{
		public static int getVersion()
		{
			return 79;
		}

		public static string getName()
		{
			return "cs";
		}

		public static string getMd5Sum()
		{
			return "dbfd31175f8966e20bb709f35bf98763";
		}

		public static string getTdrVersion()
		{
			return "2.7.3, build at 20141126";
		}

	}//end of class MetaLib

}//end of namespace
