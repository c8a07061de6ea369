/*
 * Declares the contract for an API outcome that exposes its status.
 */
#pragma warning disable 1717

namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		global::Com.Google.Android.Gms.Common.Api.Status getStatus();
	}
}
#pragma warning restore 1717
