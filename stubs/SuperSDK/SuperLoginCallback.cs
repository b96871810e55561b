// Stand-in for the SuperSDK's SuperLoginCallback: what receives the sign-in result (as messages).
namespace com.dataeye.apptutti.supersdk
{
	public interface SuperLoginCallback
	{
		void onCancel(string reason);
		void onComplete(string accountInfo);
		void onError(string reason);
	}
}
