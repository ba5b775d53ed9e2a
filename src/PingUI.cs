/*
 * Shows a four-bar latency indicator and a server clock on the HUD. Awake caches the label, the
 * bar sprites under "pingvalue" and the time label, then starts with all four bars lit.
 * SetPing_Show turns a latency value into a bar count, and SetPingSpr lights and colours that many
 * bars. FixedUpdate rewrites the clock from the game's server time on every fixed step.
 */
using UnityEngine;

public class PingUI : MonoBehaviour
{
    UILabel label_ping;
    UISprite[] sprite_pings;
    UILabel label_SystemTime;
    // Use this for initialization
    void Awake()
    { 
        label_ping = transform.FindChild("label").GetComponent<UILabel>(); 
        // The label text comes from the string table by id, so it follows the loaded language
        // data.
        label_ping.text = UnitySingleton<DataManager>.Instance.GetString(720151);
        // The number of bars is however many children "pingvalue" has. SetPingSpr always touches
        // indexes 0 to 3, so at least four children must exist.
        int size = transform.FindChild("pingvalue").childCount;

        label_SystemTime = transform.FindChild("label_time").GetComponent<UILabel>();
        sprite_pings = new UISprite[size];
        for (int i = 0; i < size; i++)
        {
            // Child names are built as "ping0" plus the index, so index 0 looks up "ping00" and
            // index 3 looks up "ping03".
            sprite_pings[i] = transform.FindChild("pingvalue/ping0" + i).GetComponent<UISprite>();
        }
        // The indicator starts at full strength until the first SetPing_Show call.
        SetPingSpr(4);
    }

    public void SetPing_Show(long pingValue)
    {
        // Lower values mean more bars. For example, 120 fails the first test and passes the
        // second, so 3 bars show; 240 or more gives 1 bar. Negative values fall into the 4-bar
        // case.
        if (pingValue < 80)
        {
            SetPingSpr(4);
        }
        else if (pingValue < 160)
        {
            SetPingSpr(3);
        }
        else if (pingValue < 240)

        {
            SetPingSpr(2);
        }
        else
        {
            SetPingSpr(1);
        }
    }

   
    void FixedUpdate()
    {
        // Runs on every physics step rather than once per rendered frame, and reformats the whole
        // time string each time.
        label_SystemTime.text = Helper.formatLongToTimeStr(UnitySingleton<GameApp>.Instance.ServerTime);
    }

    void SetPingSpr(int sprcount)
    {
        // The count selects the colour: 4 and 3 are green, 2 is yellow, 1 is red. Bars above the
        // count are deactivated and keep whatever colour they last had. Any value outside 1 to 4
        // changes nothing.
        switch (sprcount)
        {
            case 1:
                sprite_pings[0].color = Color.red;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(false);
                sprite_pings[2].gameObject.SetActive(false);
                sprite_pings[3].gameObject.SetActive(false);
                break;
            case 2:
                sprite_pings[0].color = Color.yellow;
                sprite_pings[1].color = Color.yellow;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(true);
                sprite_pings[2].gameObject.SetActive(false);
                sprite_pings[3].gameObject.SetActive(false);
                break;
            case 3:
                sprite_pings[0].color = Color.green;
                sprite_pings[1].color = Color.green;
                sprite_pings[2].color = Color.green;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(true);
                sprite_pings[2].gameObject.SetActive(true);
                sprite_pings[3].gameObject.SetActive(false);
                break;
            case 4:
                sprite_pings[0].color = Color.green;
                sprite_pings[1].color = Color.green;
                sprite_pings[2].color = Color.green;
                sprite_pings[3].color = Color.green;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(true);
                sprite_pings[2].gameObject.SetActive(true);
                sprite_pings[3].gameObject.SetActive(true);
                break;
        }
    }
}
