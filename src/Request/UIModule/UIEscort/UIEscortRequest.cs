/*
 * Builds and sends escort requests on the convoy module, each paired by command id with a case in
 * UIEscortReception. Every method shows the waiting indicator first; outside game init, the reply
 * handler hides it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEscortRequest {
	
	public static void RefreshCar(){
        UIWaiting.Show();
        // Commands that need no arguments send a null payload.
        GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.REFRESH, null, false);
	}

	/// <summary>
	/// target is the id of the convoy to loot, and cards holds the card ids of the attacking team.
	/// </summary>
	public static void Gadget(string target,List<long> cards){
        UIWaiting.Show();
		UIEscortNetVo.GadGetCVo cVo = new UIEscortNetVo.GadGetCVo ();
		cVo.convoyId = target;
		cVo.cardList = cards;
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.GADGET, cVo, false);
	}

	public static void GetReward(string id){
        UIWaiting.Show();
		UIEscortNetVo.ConvoyFinishCVo cVo = new UIEscortNetVo.ConvoyFinishCVo ();
		cVo.convoyId = id;
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.CONVOY_FINISH, cVo, false);
	}

	public static void BuyGadgetNum(){
        UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.BUG_GADGET_NUM, null, false);
	}

	/// <summary>
	/// type is sent unchanged as ConvoyCVo.type, and cards as its cardId list.
	/// </summary>
	public static void Convoy(int type,List<long> cards){
        UIWaiting.Show();
		UIEscortNetVo.ConvoyCVo cVo = new UIEscortNetVo.ConvoyCVo ();
		cVo.type = type;
		cVo.cardId = cards;
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.CONVOY, cVo, false);
	}

	public static void BuyConvoyNum(){
        UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.BUG_CONVOY_NUM, null, false);
	}

	public static void GetConvoyInfo(){
        UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.GET_CONVOY_INFO, null, false);
	}

	/// <summary>
	/// Asks for one other player's convoy; the reply opens the loot panel through OnChooseOtherCar.
	/// </summary>
	public static void ChooseCarInfo(string id){
        UIWaiting.Show();
		UIEscortNetVo.ChooseCatCVo cVo = new UIEscortNetVo.ChooseCatCVo ();
		cVo.convoyId = id;
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.CHOOSE_CAT_INFO, cVo, false);
	}

	public static void GetEvent(){
        UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.GET_CONVOY_RECORD, null, false);
	}
}
