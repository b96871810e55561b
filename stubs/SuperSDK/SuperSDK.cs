// Stand-in for the apptutti SuperSDK (sign-in, share, exit, billing): prints each request and answers a frame later; a payment answers unpaid unless a test's own call says otherwise.
using UnityEngine;

namespace com.dataeye.apptutti.supersdk
{
	public class SuperSDK
	{
		static SuperSDK mInstance;

		// Set only by a test's own AnswerPaidForTest call; Engine.Reset puts it back.
		bool answerPaid;

		static SuperSDK()
		{
			Engine.ResetHooks += () =>
			{
				if (mInstance != null)
				{
					mInstance.answerPaid = false;
				}
			};
		}

		public static SuperSDK getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new SuperSDK();
			}
			return mInstance;
		}

		// Signs in as a guest: onComplete(account json) to the named object.
		public void login(string goName)
		{
			Engine.Emit("sdk: login " + goName);
			Engine.SendMessageNextFrame(goName, "onComplete", "{\"uid\":\"guest\",\"type\":\"guest\"}");
		}

		public void share()
		{
			Engine.Emit("sdk: share");
		}

		// The exit dialog is confirmed: onExitComplete("0") to the named object.
		public void exit(string goName)
		{
			Engine.Emit("sdk: exit " + goName);
			Engine.SendMessageNextFrame(goName, "onExitComplete", "0");
		}

		// No payment can be made here: payResult reports a failure for payIndex.
		public void pay(int payIndex, string goName)
		{
			Engine.Emit("sdk: pay " + payIndex + " to " + goName);
			string json;
			if (answerPaid)
			{
				json = "{\"result\":true,\"failReason\":\"\",\"payIndex\":" + payIndex + "}";
			}
			else
			{
				json = "{\"result\":false,\"failReason\":\"payment is not available here\",\"payIndex\":" + payIndex + "}";
			}
			Engine.SendMessageNextFrame(goName, "payResult", json);
		}

		// For tests only: true makes pay answer a successful purchase until Engine.Reset.
		public void AnswerPaidForTest(bool paid)
		{
			answerPaid = paid;
		}
	}
}
