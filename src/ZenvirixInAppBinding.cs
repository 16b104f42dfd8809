using UnityEngine;

//If you delete these lines it wont work at all
#if UNITY_IPHONE && !UNITY_EDITOR
using System.Runtime.InteropServices;
#endif

public class ZenvirixInAppBinding : MonoBehaviour {

	#if UNITY_IPHONE && !UNITY_EDITOR
	[DllImport ("__Internal")]
	private static extern void _sendMessageInApp(string sMessage);
	#else
	private static void _sendMessageInApp(string sMessage){
	}
	#endif
	//you will use this one

	public static void sendMessage(string appSignature){

		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_sendMessageInApp (appSignature);
	}
}
