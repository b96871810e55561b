// Stand-in for the SuperSDK's SuperPayCallback: what receives the payment result (as a "payResult" message).
namespace com.dataeye.apptutti.supersdk
{
	public interface SuperPayCallback
	{
		void payResult(string message);
	}
}
