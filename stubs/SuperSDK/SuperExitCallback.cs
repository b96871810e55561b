// Stand-in for the SuperSDK's SuperExitCallback: what receives the exit dialog's result (as messages).
namespace com.dataeye.apptutti.supersdk
{
	public interface SuperExitCallback
	{
		void onExitCancel(string message);
		void onExitComplete(string message);
	}
}
