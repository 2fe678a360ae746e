/*
 * Carries a DataSet to handlers of the EH_OnUpdate delegate.
 */
using System;
using System.Data;

namespace SydaNia
{
	public class OnUpdateEventArgs: EventArgs
	{
		public DataSet Dataset;
		public OnUpdateEventArgs(DataSet _Dataset)
		{
			// Stores the passed reference unchecked, including null.
			Dataset = _Dataset;
		}
	}
	public delegate void EH_OnUpdate(object sender, OnUpdateEventArgs e);
}
