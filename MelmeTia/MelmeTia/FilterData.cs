/*
 * Holds one column's filter settings keyed by HeaderName; new entries start with empty strings and
 * an infinite min-to-max range, so no numeric limit applies.
 */
namespace MelmeTia
{
    public class FilterData
    {
		public EnumUtility.FilterType_e FilterType
		{
			get;
			set;
		}

		public string HeaderName
		{
			get;
			set;
		}

		public string FilterStrValue
		{
			get;
			set;
		}

		public double FilterMaxValue
		{
			get;
			set;
		}
		public double FilterMinValue
		{
			get;
			set;
		}

		public FilterData()
        {
			HeaderName = "";
			FilterStrValue = "";
			FilterMaxValue = System.Double.PositiveInfinity;
			FilterMinValue = System.Double.NegativeInfinity;
		}
    }
}
