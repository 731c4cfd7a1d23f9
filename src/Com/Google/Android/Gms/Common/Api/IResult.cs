/*
 * Result exposes a Status, and ResultCallback<R> receives a typed Result through onResult.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result 
	{
		Status getStatus();
	}
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}
}
