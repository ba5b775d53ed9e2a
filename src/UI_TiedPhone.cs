/*
 * Runs a window that binds a phone number or resets a password with a verification code. Show
 * picks the mode and clears the inputs and any pending countdown, and OnUIEvent routes clicks by
 * button name to closing, requesting a code or submitting. A code request calls
 * AllSDKManager.GetCode and starts a 60-second lockout that Update counts down on TimeLabel. A
 * submit checks each field in turn and shows a tip id for the first that fails.
 */
using System;
using UnityEngine;

public class UI_TiedPhone : UIWindow
{
    private UIInput PhoneInput;
    private UIInput CodeInput;
    private UIInput PassWordInput;
    private UILabel TimeLabel;

    /// <summary>
    /// Guards the child lookups in InitCompent so they run only on the first Show.
    /// </summary>
    private bool binit = false;
    /// <summary>
    /// Milliseconds at the last code request, from DateTime ticks divided by 10000.
    /// </summary>
    private long starttime;

    private int lasttime = 60;
    private float spacetime = 1f;

    /// <summary>
    /// Compared with PLATFORM.PLATFORM_PHONE_RESETPASSWORD to choose the reset flow; any other
    /// value submits a phone binding.
    /// </summary>
    private int CurType = 0;  //0手机   1为修改密码

    private bool bGet = false;

	private void InitCompent()
	{
		if(binit==false)
		{
			binit = true;
			
			PhoneInput = transform.FindChild("InputPhone").GetComponent<UIInput>();
			CodeInput = transform.FindChild("InputPhoneKey").GetComponent<UIInput>();
			PassWordInput = transform.FindChild("InputPassword").GetComponent<UIInput>();
			
			TimeLabel = transform.FindChild("btn/btn_Getkey/labeltime").GetComponent<UILabel>();
		}	
		
		if(bGet)
		{
			// Ticks/10000 is milliseconds, so 12,500 ms elapsed gives 12 seconds and leaves 48.
			lasttime = 60 - (int)(DateTime.Now.Ticks/10000 - starttime) / 1000;

			if( lasttime > 0 )
			{
				TimeLabel.text = lasttime.ToString();
			}
			else
			{
				TimeLabel.text = string.Empty;
				bGet = false;
			}			   
		}
		else
		{
			TimeLabel.text = string.Empty;
		}		   
	}

	public void Show(int type)
	{
		base.Show();
		
		InitCompent();
		
		CurType = type;

		if(type==0)
			PassWordInput.gameObject.SetActive(false);
		else
			PassWordInput.gameObject.SetActive(true);

		PhoneInput.value = string.Empty;
		CodeInput.value = string.Empty;
		PassWordInput.value = string.Empty;

		// Reopening cancels a pending countdown, so a new code can be requested at once.
		bGet = false;
		TimeLabel.text = string.Empty;
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void OnUIEvent(string name, EUIEvent envent)
	{
		base.OnUIEvent(name, envent);	
		
		switch(envent)
		{
		case EUIEvent.OnClick:
			_OnClick(name);
			break;
		}
	}

	private void _OnClick(string name)
	{
        switch (name)
        {
            case "btn_close":
                //关闭
                if (UnitySingleton<UIManager>.Instance.IsMainScene == true)
                {
                    this.Hide();
                }
                else
                {
                    // Outside the main scene, closing returns to the login UI in register mode
                    // instead of hiding.
                    UnitySingleton<UIManager>.Instance.ShowLoginUIByType((int)UILoginorRegistType.eUILoginorRegistType_Register);
                }
                break;
            case "btn_Getkey":
                //获取验证码
                if (!bGet)
                {
                    // bGet blocks further requests until the countdown ends.
                    if (string.IsNullOrEmpty(PhoneInput.value))
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700450);
                        return;
                    }

                    string type = string.Empty;
                    if (CurType == (int)PLATFORM.PLATFORM_PHONE_RESETPASSWORD)
                        type = "resetpasswd";
                    else
                        type = "bindmobile";

                    UnitySingleton<AllSDKManager>.Instance.GetCode(PhoneInput.value, type);
                    bGet = true;
                    lasttime = 60;
                    starttime = DateTime.Now.Ticks / 10000;
                }

                break;
            case "btn_ok":
                //提交

                if(string.IsNullOrEmpty(PhoneInput.value))
				{
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700450);
					return;
				}
				if(string.IsNullOrEmpty(CodeInput.value))
				{
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700451);
					return;
				}

                // Checks run in order and stop at the first tip shown.
                if (MySingleton<Helper>.Instance.CheckStrOnlyHaveNum(PhoneInput.value))
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700463);
                    return;
                }
				
				// Only the reset flow needs a password.
				if(CurType == (int)PLATFORM.PLATFORM_PHONE_RESETPASSWORD)
				{
					if(string.IsNullOrEmpty(PassWordInput.value))
					{
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700452);
						return;
					}
					
                    if (MySingleton<Helper>.Instance.CheckStrOnlyHaveNumAndEn(PassWordInput.value))
                    {
                        UnitySingleton<UIManager>.Instance.CreateTip(true, 700464);
                        return;
                    }

                    UnitySingleton<AllSDKManager>.Instance.FindPassword(PhoneInput.value, CodeInput.value, PassWordInput.value);
				}
				else
				{
                    UnitySingleton<AllSDKManager>.Instance.BindMobile(PhoneInput.value, CodeInput.value);
                }

                break;
        }
    }

	/// <summary>
	/// Counts down once per real second while a code request is pending, from the 60 set when the
	/// code was requested.
	/// </summary>
	private void Update()
	{
		if(bGet)
		{
			// spacetime drains by frame time; at 60 fps about 60 frames pass before lasttime drops
			// by one.
			spacetime -= Time.deltaTime;
			if(spacetime<=0f)
			{
			    spacetime = 1f;
			    
			    lasttime--;

			    // Reaching 0 clears bGet, which lets btn_Getkey request a code again.
			    if (lasttime <= 0)
			    {
					bGet = false;
					TimeLabel.text = string.Empty;
			    }
			    else
			    {
					TimeLabel.text = "(" + lasttime.ToString() + ")";
			    }
			}					   
		}		   
	}
}
