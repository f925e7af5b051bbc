using System.ComponentModel;
using MicroFour.StrataFrame.Business;

namespace ConcurrencyBugSample
{
	/// <summary>
	/// The business object of the Customers table, keyed by cust_pk.
	/// </summary>
	public class CustomersBO : BusinessObject
	{
		public CustomersBO(IContainer container)
			: base(container, "Customers", "cust_pk")
		{
		}
	}
}
