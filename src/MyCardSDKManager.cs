using UnityEngine;
using System.Collections;
using Newtonsoft.Json;

public class GetAuthCodeResult
{
	/// <summary>
	/// Gets or sets the return code.
	/// </summary>
	/// <value>The return code.</value>
	public string ReturnCode {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the return message.
	/// </summary>
	/// <value>The return message.</value>
	public string ReturnMsg {
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the auth code.
	/// </summary>
	/// <value>The auth code.</value>
	public string AuthCode {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the trade sequence.
	/// </summary>
	/// <value>The trade sequence.</value>
	public string TradeSeq {
		get;
		set;
	}
}

public class SDKResult
{
	/// <summary>
	/// Gets or sets the return code.
	/// </summary>
	/// <value>The return code.</value>
	public string ReturnCode {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the return message.
	/// </summary>
	/// <value>The return message.</value>
	public string ReturnMsg {
		get;
		set;
	}


	/// <summary>
	/// Gets or sets the pay result.
	/// 1: 付款失败
	/// 2: 付款取消
	/// 3: 付款成功
	/// 4: 交易结果待确认
	/// 5: 其他
	/// </summary>
	/// <value>The pay result.</value>
	public string PayResult {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the factory trade seq.
	/// </summary>
	/// <value>The factory trade seq.</value>
	public string FacTradeSeq {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the type of the payment.
	/// </summary>
	/// <value>The type of the payment.</value>
	public string PaymentType {
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the amount. 点数卡面额
	/// </summary>
	/// <value>The amount.</value>
	public string Amount {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the currency.
	/// </summary>
	/// <value>The currency.</value>
	public string Currency {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets my card trade no.
	/// </summary>
	/// <value>My card trade no.</value>
	public string MyCardTradeNo {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the type of my card.
	/// </summary>
	/// <value>The type of my card.</value>
	public string MyCardType {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the promo code.
	/// </summary>
	/// <value>The promo code.</value>
	public string PromoCode {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the serial id.
	/// </summary>
	/// <value>The serial id.</value>
	public string SerialId {
		get;
		set;
	}

	public string AuthCode {
		get;
		set;
	}
}



public class MyCardSDKManager : UnitySingleton<MyCardSDKManager>,IManager
{
	#if UNITY_ANDROID
	private AndroidJavaClass MyCardSDK;//reference to
	#elif UNITY_IPHONE

	#else

	#endif

	private string AuthCode;//取号返回的信息
	private string OrderID;//我们自己构建的订单号
	private string SandBoxMode;
	private string payresult;
	private	GetAuthCodeResult authcodeOBJ;
	private SDKResult sdkOBJ;


	public bool Init()
	{
		return true;
	}


	public void InitMyCard()
	{
	#if UNITY_ANDROID
		MyCardSDK = new AndroidJavaClass("tw.com.mycard.paymentsdk.unity.MyCardSDK");
		if(MyCardSDK == null) {
			TestLog.Log("SDK初始化失败");
		}
		else {	
			TestLog.Log("SDK初始化成功");
		}
		#elif UNITY_IPHONE
		#else
		#endif
	}


	public  void StartPay(string orderid,string auticode)
	{
		AuthCode = auticode;
		OrderID = orderid;
		SandBoxMode = UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.MYCARDSandBoxMode;
	#if UNITY_ANDROID
		//设置是否是沙箱模式
		MyCardSDK.CallStatic("SetIsTestServer", SandBoxMode);
		//调用SDK进行支付的接口 
		MyCardSDK.CallStatic("StartPayment", "SDKManager", AuthCode);
	#elif UNITY_IPHONE
	#else
	#endif
	}

	/// <summary>
	/// 完成支付返回 Json 数据格式
	/// 成功：
	///	JsonParam:{"ReturnCode":1,"ReturnMsg":"Success","PayResult":3,"FacTradeSeq":"T2014110700000129","PaymentType":"ALIPAY","Amount":100,"Currency":"TWD","MyCardTradeNo":"A141107170103KBO71","MyCardType":"01","PromoCode":"MGME20","SerialId":3c4e224f76241770ec98da1dcf33f600}
	/// 失败：
	/// JsonParam: {"ReturnCode":1,"ReturnMsg":"Success","PayResult":1,"MyCardTradeNo":"A142940183154KBO74","MyCardType":"01","SerialId":e48be3915af51cdef6389ca42e6d6d9b} 
	/// 支付完成时返回 [Cancel | PayCompleted]
	/// </summary>
	/// <param name="result">Result.</param>
	private void PayCompleted(string result)
	{
		UnitySingleton<UIManager>.Instance.ShowServerWait(false);
		payresult = result;

		sdkOBJ = JsonConvert.DeserializeObject<SDKResult>(payresult);
		TestLog.Log(payresult);
		//开始做判断
		if (sdkOBJ.ReturnCode.Equals("1")&&sdkOBJ.PayResult.Equals("3"))//购买成功
		{
			Hashtable hl =  MyJson.jsonDecode(result) as Hashtable;

			if(hl == null)
			{
				TestLog.Log("解析 MyCard 错误: "+result);
				return;
			}

			if(string.IsNullOrEmpty(AuthCode))
			{
				TestLog.Log("编解码错误  ");
				return;
			}

            hl.Add("AuthCode", AuthCode);

		
			payresult = MyJson.jsonEncode(hl);

			UnitySingleton<NetManager>.Instance.MyCardSendPayInfo(payresult);

			PayCodeManager.Instance.SaveCode(OrderID,payresult);

		}
	}

	//交易取消时返回
	private void PayCancel(string result)
	{
		UnitySingleton<UIManager>.Instance.ShowServerWait(false);
		payresult = "PayCancel";
        TestLog.Log("购买失败 " + result);

	}
}
