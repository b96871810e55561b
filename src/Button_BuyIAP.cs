/*
 * Turns a click on a shop button into a purchase request. The button's GameObject name picks a
 * numeric item id from 1 to 12, and that id goes to SuperSDK's pay together with the string
 * "GameManager". The first-purchase button is the one exception: while a promotion is active, it
 * goes through IAP_Manager's promotion path instead of pay.
 */
using UnityEngine;

public class Button_BuyIAP : MonoBehaviour
{

  
	void OnClick()
	{
     
		// Matching is by exact GameObject name, so renaming a button in the scene makes its click
		// do nothing; a name with no case ends the switch with no call.
		switch (gameObject.name)
		{
         
 
		case "Button_Item1_FirstPurchase":
			// Item 1 reaches the store only when no promotion is active; otherwise
			// PromoFirstPurchase handles the click and pay is not called.
			if(!IAP_Manager.instance.IsPromotionActive())
			{
				com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(1,"GameManager");
			}
			else
			{
				IAP_Manager.instance.PromoFirstPurchase();
			}
            break;
		case "Button_Item2_Revive":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(2,"GameManager");
			break;
		}
		case "Button_Item3_VIP":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(3,"GameManager");
			break;
		}
             
		case "Button_Item4_DoubleCoins":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(4,"GameManager");
			break;
		}
			
		case "Button_Item5_HandfulOfGems":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(5,"GameManager");
			break;
		}
		case "Button_Item6_PouchGems":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(6,"GameManager");
			break;
		}
		case "Button_Item7_PileOfGems":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(7,"GameManager");
			break;
		}
		case "Button_Item8_SmallStackCoins":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(8,"GameManager");
			break;
		}                              
		case "Button_Item9_LargeStackCoins":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(9,"GameManager");
			break;
		}
		case "Button_Item10_SackCoins":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(10,"GameManager");
			break;
		}
		case "Button_Item11_Lioness":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(11,"GameManager");
			break;
		}
		case "Button_Item12_Sting":
		{
			com.dataeye.apptutti.supersdk.SuperSDK.getInstance().pay(12,"GameManager");
							break;  
		}
		}

   
	}         
}
