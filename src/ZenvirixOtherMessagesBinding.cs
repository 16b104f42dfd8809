using UnityEngine;

//If you delete these lines it wont work at all
#if UNITY_IPHONE && !UNITY_EDITOR
using System.Runtime.InteropServices;
#endif

public class ZenvirixOtherMessagesBinding : MonoBehaviour {

	#if UNITY_IPHONE && !UNITY_EDITOR
	[DllImport ("__Internal")]
	private static extern void _sendMessageOther(string sMessage);
	#else
	private static void _sendMessageOther(string sMessage){
	}
	#endif
	//you will use this one

	public static void sendMessage(string appSignature){

		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_sendMessageOther (appSignature);
	}
}
