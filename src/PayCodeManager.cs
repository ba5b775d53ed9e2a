using UnityEngine;
using System.Collections;
using Newtonsoft.Json;
using System.Collections.Generic;



//我们为玩家生成的订单结构
public class OrderInfo
{
	private string orderID;				//订单号
	public string OrderID {
		get {
			return orderID;
		}
		set {
			orderID = value;
		}
	}

	private int sendTimes;			//发送尝试次数
	public int SendTimes {
		get {
			return sendTimes;
		}
		set {
			sendTimes = value;
		}
	}

	private string jsonStr;			//完整的json 流
	public string JsonStr {
		get {
			return jsonStr;
		}
		set {
			jsonStr = value;
		}
	}
}

public class OrderInfoList
{
	private List<OrderInfo> orderinfolist;
	public List<OrderInfo> orderlist {
		get {
			return orderinfolist;
		}
		set {
			orderinfolist = value;
		}
	}
}

public class PayCodeManager 
{

	private static PayCodeManager paycodemanager;
	public static PayCodeManager Instance
	{
		get
		{
			if(paycodemanager == null)
			{
				paycodemanager = new PayCodeManager();
			}
			return paycodemanager;
		}
	}

	/// <summary>
	/// 购卡成功会存储
	/// </summary>
	/// <param name="orderid">订单ID.</param>
	/// <param name="code">Code.</param>
	public void SaveCode(string orderid,string code)
	{
		if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
		{
			OrderInfo info = new OrderInfo();
			info.OrderID = orderid;
			info.SendTimes = 0;
			info.JsonStr = code;
			string currentCodeJson = LocalSetting.GetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID);
			if(!string.IsNullOrEmpty(currentCodeJson))
			{
				OrderInfoList tmpinfo = JsonConvert.DeserializeObject<OrderInfoList>(currentCodeJson);
				tmpinfo.orderlist.Add(info);
				LocalSetting.SetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID, JsonConvert.SerializeObject(tmpinfo));
			}
			else
			{
				OrderInfoList tmpinfo = new OrderInfoList();
				tmpinfo.orderlist = new List<OrderInfo>();
				tmpinfo.orderlist.Add(info);
				LocalSetting.SetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID, JsonConvert.SerializeObject(tmpinfo));
			}

		}
	}


	public void DeleteCode(string orderid)
	{
#if UNITY_EDITOR || UNITY_ANDROID||UNITY_IPHONE
		TestLog.Log("服务器发送的删除订单信息  "+ orderid);
		if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
		{
			string currentCodeJson = LocalSetting.GetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID);
			if(!string.IsNullOrEmpty(currentCodeJson))
			{
				OrderInfoList tmpinfo = JsonConvert.DeserializeObject<OrderInfoList>(currentCodeJson);
				if(tmpinfo == null)
					return;

				ArrayList hashlist = MyJson.jsonDecode(orderid) as ArrayList;
				if(hashlist == null)
					return;

				for(int i = 0;i < hashlist.Count;i++)
				{
					Hashtable _hashInfo = hashlist[i] as Hashtable;
					if(_hashInfo == null)
					{
						TestLog.Log("解析错误");
						continue;
					}
					if(_hashInfo.ContainsKey("orderid"))
                    {
                        string _orderId = _hashInfo["orderid"] as string;
						TestLog.Log("订单号 : "+_orderId);
                        string _result = _hashInfo["result"] as string;
						if(_result.Equals("0"))
						{
							TestLog.Log("开始对比");
							int j = 0;
							while(j < tmpinfo.orderlist.Count)
							{
								TestLog.Log("对比存储的订单信息 "+tmpinfo.orderlist[j].OrderID);
								if(_orderId.Equals(tmpinfo.orderlist[j].OrderID))
								{
									tmpinfo.orderlist.RemoveAt(j);
								}
                                else
                                {
                                    j++;
                                }
							}
						}
                        else
                        {
                            TestLog.Log("解析错误了 " + _hashInfo["result"]);
                        }
					}
				}

				if(tmpinfo.orderlist.Count > 0)
				{
					LocalSetting.SetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID, JsonConvert.SerializeObject(tmpinfo));					
				}
				else
				{
					LocalSetting.SetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID, "");	
				}
			}
		}

#endif 

	}


	public void SendCodeToServer()
	{

#if UNITY_EDITOR || UNITY_ANDROID||UNITY_IPHONE
		ArrayList hl = new ArrayList();
		if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
		{
			string currentCodeJson = LocalSetting.GetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID);
			if(!string.IsNullOrEmpty(currentCodeJson))
			{
				OrderInfoList tmpinfo = JsonConvert.DeserializeObject<OrderInfoList>(currentCodeJson);
				int i = 0;
				while(i < tmpinfo.orderlist.Count)
				{
					if(i >= 5)
						break;
					if(tmpinfo.orderlist[i].SendTimes >= 10)
					{
						tmpinfo.orderlist.RemoveAt(i);
					}
					else
					{
						tmpinfo.orderlist[i].SendTimes = tmpinfo.orderlist[i].SendTimes + 1;
						hl.Add(tmpinfo.orderlist[i].JsonStr);
						i++;
					}

				}
				if(tmpinfo.orderlist.Count > 0)
				{
					LocalSetting.SetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID, JsonConvert.SerializeObject(tmpinfo));					
				}
				else
				{
					LocalSetting.SetString("PayMoneyCodeInfo" + UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID, "");	
				}
			}
			else
			{
				return;
			}
		}

		
		if(hl.Count == 0)
			return;

		string	_completrCode = MyJson.jsonEncode(hl);
		_completrCode = _completrCode.Replace("\\\"","&torlavexReplace&");
		_completrCode = _completrCode.Replace("\"",string.Empty);
		_completrCode = _completrCode.Replace("&torlavexReplace&","\"");
		TestLog.Log("发送删除订单信息  "+ _completrCode);
#endif		
	}

}
